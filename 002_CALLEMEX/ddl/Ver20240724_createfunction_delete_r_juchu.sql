-- 削除した受注伝票と明細の履歴に削除を記録する
create or replace function delete_r_juchu(p_juchuno numeric, p_userid character varying) returns numeric as $$
begin
    update dat_rd_juchu set sakujofg = '1', koshinuserid = p_userid, koshinnichiji = now() where juchuno = p_juchuno;
    update dat_rm_juchu set sakujofg = '1' where juchuno = p_juchuno;
    return p_juchuno;
end;
$$ language plpgsql;
