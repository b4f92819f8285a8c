-- 売上伝票と明細の履歴を作成し、その履歴Noを返す
create or replace function insert_r_uriage(p_uriageno numeric, p_userid character varying) returns numeric as $$
declare
    v_rirekino numeric;
begin
    select coalesce(max(rirekino), 0) + 1 into v_rirekino from dat_rd_uriage where uriageno = p_uriageno;
    insert into dat_rd_uriage select v_rirekino, '0', d.* from dat_d_uriage d where d.uriageno = p_uriageno;
    insert into dat_rm_uriage select v_rirekino, '0', m.* from dat_m_uriage m where m.uriageno = p_uriageno;
    update dat_rd_uriage set koshinuserid = p_userid, koshinnichiji = now() where uriageno = p_uriageno and rirekino = v_rirekino;
    return v_rirekino;
end;
$$ language plpgsql;
