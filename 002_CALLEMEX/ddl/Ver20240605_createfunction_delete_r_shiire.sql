-- 削除した仕入伝票と明細の履歴に削除を記録する
create or replace function delete_r_shiire(p_shiireno numeric, p_userid character varying) returns numeric as $$
begin
    update dat_rd_shiire set sakujofg = '1', koshinuserid = p_userid, koshinnichiji = now() where shiireno = p_shiireno;
    update dat_rm_shiire set sakujofg = '1' where shiireno = p_shiireno;
    return p_shiireno;
end;
$$ language plpgsql;
