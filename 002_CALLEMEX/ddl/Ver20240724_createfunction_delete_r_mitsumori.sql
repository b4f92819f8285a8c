-- 削除した見積伝票と明細の履歴に削除を記録する
create or replace function delete_r_mitsumori(p_mitsumorino numeric, p_userid character varying) returns numeric as $$
begin
    update dat_rd_mitsumori set sakujofg = '1', koshinuserid = p_userid, koshinnichiji = now() where mitsumorino = p_mitsumorino;
    update dat_rm_mitsumori set sakujofg = '1' where mitsumorino = p_mitsumorino;
    return p_mitsumorino;
end;
$$ language plpgsql;
