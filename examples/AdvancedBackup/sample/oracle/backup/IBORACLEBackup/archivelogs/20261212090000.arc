users01.dbf	row3
