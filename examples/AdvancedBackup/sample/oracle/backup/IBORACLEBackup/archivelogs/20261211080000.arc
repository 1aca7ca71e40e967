users01.dbf	row2
