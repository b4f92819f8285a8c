-- 請求と明細の履歴を作成し、その履歴Noを返す
create or replace function insert_r_seikyu(p_seikyuno numeric, p_userid character varying) returns numeric as $$
declare
    v_rirekino numeric;
begin
    select coalesce(max(rirekino), 0) + 1 into v_rirekino from dat_rd_seikyu where seikyuno = p_seikyuno;
    insert into dat_rd_seikyu select v_rirekino, '0', d.* from dat_d_seikyu d where d.seikyuno = p_seikyuno;
    insert into dat_rm_seikyu select v_rirekino, '0', m.* from dat_m_seikyu m where m.seikyuno = p_seikyuno;
    update dat_rd_seikyu set koshinuserid = p_userid, koshinnichiji = now() where seikyuno = p_seikyuno and rirekino = v_rirekino;
    return v_rirekino;
end;
$$ language plpgsql;
