-- 採番区分は使わなくなったのでシステムマスタから削除する
delete from mst_system where paramkb = 'saibankb';
