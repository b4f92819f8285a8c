-- 受払伝票の削除時に伝票と明細の履歴へ削除を記録するトリガー (削除者は Ukeharai.UpdateSakujoDRireki が記録する)
set client_min_messages = warning;
create or replace function delete_r_ukeharai() returns trigger as $$
begin
    update dat_rd_ukeharai set sakujofg = '1', koshinnichiji = now() where ukeharaino = old.ukeharaino;
    update dat_rm_ukeharai set sakujofg = '1' where ukeharaino = old.ukeharaino;
    return old;
end;
$$ language plpgsql;
create or replace trigger trg_delete_r_ukeharai after delete on dat_d_ukeharai for each row execute function delete_r_ukeharai();
