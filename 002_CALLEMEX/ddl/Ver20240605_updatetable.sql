-- セット品マスタのメニューを追加する
insert into mst_menu (kengengrp, menucd, oyamenucd, menumei, hyojikb, kinocd, hyojijun, gaiyo, haishifg, sakuseiuserid, koshinuserid)
select '1', '1059', '0013', 'セット品マスタ', '2', 'X000000026', 26, 'セット品マスタ', '0', 'admin', 'admin'
where not exists (select 1 from mst_menu where kengengrp = '1' and menucd = '1059');
