-- 見積伝票と明細の履歴を作成し、その履歴Noを返す
create or replace function insert_r_mitsumori(p_mitsumorino numeric, p_userid character varying) returns numeric as $$
declare
    v_rirekino numeric;
begin
    select coalesce(max(rirekino), 0) + 1 into v_rirekino from dat_rd_mitsumori where mitsumorino = p_mitsumorino;
    insert into dat_rd_mitsumori select v_rirekino, '0', d.* from dat_d_mitsumori d where d.mitsumorino = p_mitsumorino;
    insert into dat_rm_mitsumori select v_rirekino, '0', m.* from dat_m_mitsumori m where m.mitsumorino = p_mitsumorino;
    update dat_rd_mitsumori set koshinuserid = p_userid, koshinnichiji = now() where mitsumorino = p_mitsumorino and rirekino = v_rirekino;
    return v_rirekino;
end;
$$ language plpgsql;
