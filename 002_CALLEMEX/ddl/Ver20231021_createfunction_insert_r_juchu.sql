-- 受注伝票の履歴を作成し、その履歴Noを返す
create or replace function insert_r_juchu(p_juchuno numeric, p_userid character varying) returns numeric as $$
declare
    v_rirekino numeric;
begin
    select coalesce(max(rirekino), 0) + 1 into v_rirekino from dat_rd_juchu where juchuno = p_juchuno;
    insert into dat_rd_juchu select v_rirekino, '0', d.* from dat_d_juchu d where d.juchuno = p_juchuno;
    update dat_rd_juchu set koshinuserid = p_userid, koshinnichiji = now() where juchuno = p_juchuno and rirekino = v_rirekino;
    return v_rirekino;
end;
$$ language plpgsql;
