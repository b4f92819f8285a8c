-- 仕入伝票と明細の履歴を作成し、その履歴Noを返す
create or replace function insert_r_shiire(p_shiireno numeric, p_userid character varying) returns numeric as $$
declare
    v_rirekino numeric;
begin
    select coalesce(max(rirekino), 0) + 1 into v_rirekino from dat_rd_shiire where shiireno = p_shiireno;
    insert into dat_rd_shiire select v_rirekino, '0', d.* from dat_d_shiire d where d.shiireno = p_shiireno;
    insert into dat_rm_shiire select v_rirekino, '0', m.* from dat_m_shiire m where m.shiireno = p_shiireno;
    update dat_rd_shiire set koshinuserid = p_userid, koshinnichiji = now() where shiireno = p_shiireno and rirekino = v_rirekino;
    return v_rirekino;
end;
$$ language plpgsql;
