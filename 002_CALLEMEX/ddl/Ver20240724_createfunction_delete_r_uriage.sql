-- 削除した売上伝票と明細の履歴に削除を記録する
create or replace function delete_r_uriage(p_uriageno numeric, p_userid character varying) returns numeric as $$
begin
    update dat_rd_uriage set sakujofg = '1', koshinuserid = p_userid, koshinnichiji = now() where uriageno = p_uriageno;
    update dat_rm_uriage set sakujofg = '1' where uriageno = p_uriageno;
    return p_uriageno;
end;
$$ language plpgsql;
