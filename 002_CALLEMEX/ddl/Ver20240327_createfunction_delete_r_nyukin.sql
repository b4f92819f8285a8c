-- 入金伝票の削除時に伝票と明細の履歴へ削除を記録するトリガー (削除者は Nyukin.UpdateSakujoDRireki が記録する)
set client_min_messages = warning;
create or replace function delete_r_nyukin() returns trigger as $$
begin
    update dat_rd_nyukin set sakujofg = '1', koshinnichiji = now() where nyukinno = old.nyukinno;
    update dat_rm_nyukin set sakujofg = '1' where nyukinno = old.nyukinno;
    return old;
end;
$$ language plpgsql;
create or replace trigger trg_delete_r_nyukin after delete on dat_d_nyukin for each row execute function delete_r_nyukin();
