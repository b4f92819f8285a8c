-- 削除した請求と明細の履歴に削除を記録する
create or replace function delete_r_seikyu(p_seikyuno numeric, p_userid character varying) returns numeric as $$
begin
    update dat_rd_seikyu set sakujofg = '1', koshinuserid = p_userid, koshinnichiji = now() where seikyuno = p_seikyuno;
    update dat_rm_seikyu set sakujofg = '1' where seikyuno = p_seikyuno;
    return p_seikyuno;
end;
$$ language plpgsql;
