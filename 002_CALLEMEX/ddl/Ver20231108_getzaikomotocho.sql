-- 在庫元帳: 品目・倉庫ごとに期間の受払 (入庫は入庫倉庫に+、出庫は出庫倉庫から-、倉庫間移動は両方) と残高を返す。
-- 先頭行 (ukeharaino が null) は期首の前残。p_hinmokucd / p_sokocd が null か空ならすべて
create or replace function getzaikomotocho(p_hinmokucd character varying, p_sokocd character varying, p_frombi date, p_tobi date)
returns table (hinmokucd character varying, sokocd character varying, ukeharaibi date, ukeharaino numeric, gyono numeric,
               lotno character varying, nyukosuryo numeric, shukkosuryo numeric, zaikosuryo numeric, zaikotanka numeric, biko character varying) as $$
    with ido as (
        select m.hinmokucd, m.nyukosokocd as sokocd, d.ukeharaibi, m.ukeharaino, m.gyono, m.lotno, m.suryo as nyukosuryo, 0::numeric as shukkosuryo, m.zaikotanka, m.biko
        from dat_m_ukeharai m join dat_d_ukeharai d on d.ukeharaino = m.ukeharaino
        where m.meisaikb = '1' and trim(m.nyukosokocd) <> ''
        union all
        select m.hinmokucd, m.shukkosokocd, d.ukeharaibi, m.ukeharaino, m.gyono, m.lotno, 0, m.suryo, m.zaikotanka, m.biko
        from dat_m_ukeharai m join dat_d_ukeharai d on d.ukeharaino = m.ukeharaino
        where m.meisaikb = '1' and trim(m.shukkosokocd) <> ''
    ), taisho as (
        select * from ido
        where (coalesce(p_hinmokucd, '') = '' or ido.hinmokucd = p_hinmokucd) and (coalesce(p_sokocd, '') = '' or ido.sokocd = p_sokocd)
          and ido.ukeharaibi <= p_tobi
    ), meisai as (
        select t.hinmokucd, t.sokocd, p_frombi as ukeharaibi, null::numeric as ukeharaino, 0::numeric as gyono, null::character varying as lotno,
               0::numeric as nyukosuryo, 0::numeric as shukkosuryo, sum(case when t.ukeharaibi < p_frombi then coalesce(t.nyukosuryo, 0) - coalesce(t.shukkosuryo, 0) else 0 end) as zogen,
               null::numeric as zaikotanka, '前残'::character varying as biko
        from taisho t group by t.hinmokucd, t.sokocd
        union all
        select t.hinmokucd, t.sokocd, t.ukeharaibi, t.ukeharaino, t.gyono, t.lotno, t.nyukosuryo, t.shukkosuryo,
               coalesce(t.nyukosuryo, 0) - coalesce(t.shukkosuryo, 0), t.zaikotanka, t.biko
        from taisho t where t.ukeharaibi >= p_frombi
    )
    select m.hinmokucd, m.sokocd, m.ukeharaibi, m.ukeharaino, m.gyono, m.lotno, m.nyukosuryo, m.shukkosuryo,
           sum(m.zogen) over (partition by m.hinmokucd, m.sokocd order by m.ukeharaibi, m.ukeharaino nulls first, m.gyono rows unbounded preceding),
           m.zaikotanka, m.biko
    from meisai m
    order by m.hinmokucd, m.sokocd, m.ukeharaibi, m.ukeharaino nulls first, m.gyono
$$ language sql stable;
