-- ロットトレースのメニューを追加する
insert into mst_menu (kengengrp, menucd, oyamenucd, menumei, hyojikb, kinocd, hyojijun, gaiyo, haishifg, sakuseiuserid, koshinuserid)
select '1', '1153', '0006', 'ロットトレース', '2', 'F000000010', 10, 'ロットトレース', '0', 'admin', 'admin'
where not exists (select 1 from mst_menu where kengengrp = '1' and menucd = '1153');
