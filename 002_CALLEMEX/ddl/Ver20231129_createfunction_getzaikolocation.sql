-- 基準日時点のロケーション・ロット別在庫 (受払明細の入庫-出庫)。在庫0の組み合わせは返さない。
-- p_hinmokucd / p_sokocd が null か空ならすべて
create or replace function getzaikolocation(p_kijunbi date, p_hinmokucd character varying default null, p_sokocd character varying default null)
returns table (hinmokucd character varying, sokocd character varying, locationcd character varying, lotno character varying, zaikosuryo numeric) as $$
    select z.hinmokucd, z.sokocd, z.locationcd, z.lotno, sum(z.suryo)
    from (
        select m.hinmokucd, m.nyukosokocd as sokocd, m.nyukolocationcd as locationcd, m.lotno, coalesce(m.suryo, 0) as suryo
        from dat_m_ukeharai m join dat_d_ukeharai d on d.ukeharaino = m.ukeharaino
        where m.meisaikb = '1' and trim(m.nyukosokocd) <> '' and d.ukeharaibi <= p_kijunbi
        union all
        select m.hinmokucd, m.shukkosokocd, m.shukkolocationcd, m.lotno, -coalesce(m.suryo, 0)
        from dat_m_ukeharai m join dat_d_ukeharai d on d.ukeharaino = m.ukeharaino
        where m.meisaikb = '1' and trim(m.shukkosokocd) <> '' and d.ukeharaibi <= p_kijunbi
    ) z
    where (coalesce(p_hinmokucd, '') = '' or z.hinmokucd = p_hinmokucd) and (coalesce(p_sokocd, '') = '' or z.sokocd = p_sokocd)
    group by z.hinmokucd, z.sokocd, z.locationcd, z.lotno
    having sum(z.suryo) <> 0
    order by z.hinmokucd, z.sokocd, z.locationcd, z.lotno
$$ language sql stable;
