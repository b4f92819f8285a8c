-- 出金伝票の削除時に伝票と明細の履歴へ削除を記録するトリガー (削除者は Shukkin.UpdateSakujoDRireki が記録する)
set client_min_messages = warning;
create or replace function delete_r_shukkin() returns trigger as $$
begin
    update dat_rd_shukkin set sakujofg = '1', koshinnichiji = now() where shukkinno = old.shukkinno;
    update dat_rm_shukkin set sakujofg = '1' where shukkinno = old.shukkinno;
    return old;
end;
$$ language plpgsql;
create or replace trigger trg_delete_r_shukkin after delete on dat_d_shukkin for each row execute function delete_r_shukkin();
