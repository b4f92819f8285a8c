-- 在庫を動かす受払明細を1行登録し、その受払Noを返す (売上・仕入・棚卸など他の処理から在庫を動かすときに使う)。
-- p_ukeharaino が null か 0 なら受払伝票を新しく起票する。出庫は p_shukkosokocd、入庫は p_nyukosokocd、両方なら倉庫間移動。
-- 最後に伝票を更新するので、トリガー insert_r_ukeharai が履歴を作る
set client_min_messages = warning;
create or replace function insertukeharai(p_ukeharaino numeric, p_ukeharaibi date, p_uriageno numeric, p_shiireno numeric,
    p_hinmokucd character varying, p_lotno character varying, p_suryo numeric, p_tanicd character varying,
    p_shukkosokocd character varying, p_nyukosokocd character varying, p_zaikotanka numeric, p_biko character varying,
    p_userid character varying) returns numeric as $$
declare
    v_ukeharaino numeric := p_ukeharaino;
    v_gyono numeric;
begin
    if coalesce(v_ukeharaino, 0) = 0 then
        v_ukeharaino := nextval('seq_ukeharaino');
        insert into dat_d_ukeharai (ukeharaino, uriageno, shiireno, ukeharaibi, tantoshaid, bushocd, sakuseiuserid, koshinuserid)
        select v_ukeharaino, coalesce(p_uriageno, 0), coalesce(p_shiireno, 0), p_ukeharaibi, u.userid, u.bushocd, p_userid, p_userid
        from mst_user u where u.userid = p_userid;
    end if;
    select coalesce(max(gyono), 0) + 1 into v_gyono from dat_m_ukeharai where ukeharaino = v_ukeharaino;
    insert into dat_m_ukeharai (ukeharaino, meisaicd, gyono, meisaikb, hinmokucd, hinmokumei, kikaku, kataban, lotno, suryo, tanicd,
                                zaikotanka, zaikokingaku, biko, shukkosokocd, nyukosokocd, sakuseiuserid, koshinuserid)
    select v_ukeharaino, nextval('seq_ukeharaimeisaicd')::text, v_gyono, '1', h.hinmokucd, h.hinmokumei, h.kikaku, h.kataban,
           coalesce(nullif(p_lotno, ''), ' '), p_suryo, coalesce(nullif(p_tanicd, ''), h.tanicdzaiko), p_zaikotanka, round(p_suryo * p_zaikotanka),
           p_biko, coalesce(nullif(p_shukkosokocd, ''), ' '), coalesce(nullif(p_nyukosokocd, ''), ' '), p_userid, p_userid
    from mst_hinmoku h where h.hinmokucd = p_hinmokucd;
    update dat_d_ukeharai set koshinuserid = p_userid, koshinnichiji = now() where ukeharaino = v_ukeharaino;
    return v_ukeharaino;
end;
$$ language plpgsql;
