-- ロット一覧: ロットマスタと受払明細に現れたロットを合わせ、製造日・消費期限と現在の在庫数を返す
set client_min_messages = warning;
create or replace view view_lot as
select coalesce(l.hinmokucd, u.hinmokucd) as hinmokucd, coalesce(l.lotno, u.lotno) as lotno,
       coalesce(l.seizobi, u.seizobi) as seizobi, coalesce(l.shohikigen, u.shohikigen) as shohikigen, l.memo,
       coalesce(u.zaikosuryo, 0) as zaikosuryo, coalesce(l.haishifg, '0') as haishifg
from mst_lot l
full join (
    select m.hinmokucd, m.lotno, min(m.seizobi) as seizobi, min(m.shohikigen) as shohikigen,
           sum(coalesce(m.suryo, 0) * ((case when trim(m.nyukosokocd) <> '' then 1 else 0 end) - (case when trim(m.shukkosokocd) <> '' then 1 else 0 end))) as zaikosuryo
    from dat_m_ukeharai m
    where m.meisaikb = '1' and trim(m.lotno) <> ''
    group by m.hinmokucd, m.lotno
) u on u.hinmokucd = l.hinmokucd and u.lotno = l.lotno;
