-- QRコード表示のメニューを追加する
insert into mst_menu (kengengrp, menucd, oyamenucd, menumei, hyojikb, kinocd, hyojijun, gaiyo, haishifg, sakuseiuserid, koshinuserid)
select '1', '1155', '0014', 'QRコード表示', '2', 'Z000000007', 7, 'QRコード表示', '0', 'admin', 'admin'
where not exists (select 1 from mst_menu where kengengrp = '1' and menucd = '1155');
