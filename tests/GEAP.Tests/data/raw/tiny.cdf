[CDF]
Version=GC3.0

[Chip]
Name=tiny
Rows=8
Cols=8
NumberOfUnits=10
MaxUnit=10
NumQCUnits=0
ChipReference=

[Unit1]
Name=NONE
Direction=1
NumAtoms=3
NumCells=6
UnitNumber=1
UnitType=3
NumberBlocks=1

[Unit1_Block1]
Name=PS1_at
BlockNumber=1
NumAtoms=3
NumCells=6
StartPosition=0
StopPosition=2
CellHeader=X	Y	PROBE	FEAT	QUAL	EXPOS	POS	CBASE	PBASE	TBASE	ATOM	INDEX	CODONIND	CODON	REGIONTYPE	REGION
Cell1=0	0	N	control	PS1_at	0	13	N	A	T	0	0	-1	-1	99	
Cell2=1	0	N	control	PS1_at	0	13	N	T	T	0	1	-1	-1	99	
Cell3=2	0	N	control	PS1_at	1	13	N	C	G	1	2	-1	-1	99	
Cell4=3	0	N	control	PS1_at	1	13	N	G	G	1	3	-1	-1	99	
Cell5=4	0	N	control	PS1_at	2	13	N	G	C	2	4	-1	-1	99	
Cell6=5	0	N	control	PS1_at	2	13	N	C	C	2	5	-1	-1	99	

[Unit2]
Name=NONE
Direction=1
NumAtoms=3
NumCells=6
UnitNumber=2
UnitType=3
NumberBlocks=1

[Unit2_Block1]
Name=PS2_at
BlockNumber=1
NumAtoms=3
NumCells=6
StartPosition=0
StopPosition=2
CellHeader=X	Y	PROBE	FEAT	QUAL	EXPOS	POS	CBASE	PBASE	TBASE	ATOM	INDEX	CODONIND	CODON	REGIONTYPE	REGION
Cell1=6	0	N	control	PS2_at	0	13	N	C	G	0	6	-1	-1	99	
Cell2=7	0	N	control	PS2_at	0	13	N	G	G	0	7	-1	-1	99	
Cell3=0	1	N	control	PS2_at	1	13	N	G	C	1	8	-1	-1	99	
Cell4=1	1	N	control	PS2_at	1	13	N	C	C	1	9	-1	-1	99	
Cell5=2	1	N	control	PS2_at	2	13	N	T	A	2	10	-1	-1	99	
Cell6=3	1	N	control	PS2_at	2	13	N	A	A	2	11	-1	-1	99	

[Unit3]
Name=NONE
Direction=1
NumAtoms=3
NumCells=6
UnitNumber=3
UnitType=3
NumberBlocks=1

[Unit3_Block1]
Name=PS3_at
BlockNumber=1
NumAtoms=3
NumCells=6
StartPosition=0
StopPosition=2
CellHeader=X	Y	PROBE	FEAT	QUAL	EXPOS	POS	CBASE	PBASE	TBASE	ATOM	INDEX	CODONIND	CODON	REGIONTYPE	REGION
Cell1=4	1	N	control	PS3_at	0	13	N	G	C	0	12	-1	-1	99	
Cell2=5	1	N	control	PS3_at	0	13	N	C	C	0	13	-1	-1	99	
Cell3=6	1	N	control	PS3_at	1	13	N	T	A	1	14	-1	-1	99	
Cell4=7	1	N	control	PS3_at	1	13	N	A	A	1	15	-1	-1	99	
Cell5=0	2	N	control	PS3_at	2	13	N	A	T	2	16	-1	-1	99	
Cell6=1	2	N	control	PS3_at	2	13	N	T	T	2	17	-1	-1	99	

[Unit4]
Name=NONE
Direction=1
NumAtoms=3
NumCells=6
UnitNumber=4
UnitType=3
NumberBlocks=1

[Unit4_Block1]
Name=PS4_at
BlockNumber=1
NumAtoms=3
NumCells=6
StartPosition=0
StopPosition=2
CellHeader=X	Y	PROBE	FEAT	QUAL	EXPOS	POS	CBASE	PBASE	TBASE	ATOM	INDEX	CODONIND	CODON	REGIONTYPE	REGION
Cell1=2	2	N	control	PS4_at	0	13	N	T	A	0	18	-1	-1	99	
Cell2=3	2	N	control	PS4_at	0	13	N	A	A	0	19	-1	-1	99	
Cell3=4	2	N	control	PS4_at	1	13	N	A	T	1	20	-1	-1	99	
Cell4=5	2	N	control	PS4_at	1	13	N	T	T	1	21	-1	-1	99	
Cell5=6	2	N	control	PS4_at	2	13	N	C	G	2	22	-1	-1	99	
Cell6=7	2	N	control	PS4_at	2	13	N	G	G	2	23	-1	-1	99	

[Unit5]
Name=NONE
Direction=1
NumAtoms=3
NumCells=6
UnitNumber=5
UnitType=3
NumberBlocks=1

[Unit5_Block1]
Name=PS5_at
BlockNumber=1
NumAtoms=3
NumCells=6
StartPosition=0
StopPosition=2
CellHeader=X	Y	PROBE	FEAT	QUAL	EXPOS	POS	CBASE	PBASE	TBASE	ATOM	INDEX	CODONIND	CODON	REGIONTYPE	REGION
Cell1=0	3	N	control	PS5_at	0	13	N	A	T	0	24	-1	-1	99	
Cell2=1	3	N	control	PS5_at	0	13	N	T	T	0	25	-1	-1	99	
Cell3=2	3	N	control	PS5_at	1	13	N	C	G	1	26	-1	-1	99	
Cell4=3	3	N	control	PS5_at	1	13	N	G	G	1	27	-1	-1	99	
Cell5=4	3	N	control	PS5_at	2	13	N	G	C	2	28	-1	-1	99	
Cell6=5	3	N	control	PS5_at	2	13	N	C	C	2	29	-1	-1	99	

[Unit6]
Name=NONE
Direction=1
NumAtoms=3
NumCells=6
UnitNumber=6
UnitType=3
NumberBlocks=1

[Unit6_Block1]
Name=PS6_at
BlockNumber=1
NumAtoms=3
NumCells=6
StartPosition=0
StopPosition=2
CellHeader=X	Y	PROBE	FEAT	QUAL	EXPOS	POS	CBASE	PBASE	TBASE	ATOM	INDEX	CODONIND	CODON	REGIONTYPE	REGION
Cell1=6	3	N	control	PS6_at	0	13	N	C	G	0	30	-1	-1	99	
Cell2=7	3	N	control	PS6_at	0	13	N	G	G	0	31	-1	-1	99	
Cell3=0	4	N	control	PS6_at	1	13	N	G	C	1	32	-1	-1	99	
Cell4=1	4	N	control	PS6_at	1	13	N	C	C	1	33	-1	-1	99	
Cell5=2	4	N	control	PS6_at	2	13	N	T	A	2	34	-1	-1	99	
Cell6=3	4	N	control	PS6_at	2	13	N	A	A	2	35	-1	-1	99	

[Unit7]
Name=NONE
Direction=1
NumAtoms=3
NumCells=6
UnitNumber=7
UnitType=3
NumberBlocks=1

[Unit7_Block1]
Name=PS7_at
BlockNumber=1
NumAtoms=3
NumCells=6
StartPosition=0
StopPosition=2
CellHeader=X	Y	PROBE	FEAT	QUAL	EXPOS	POS	CBASE	PBASE	TBASE	ATOM	INDEX	CODONIND	CODON	REGIONTYPE	REGION
Cell1=4	4	N	control	PS7_at	0	13	N	G	C	0	36	-1	-1	99	
Cell2=5	4	N	control	PS7_at	0	13	N	C	C	0	37	-1	-1	99	
Cell3=6	4	N	control	PS7_at	1	13	N	T	A	1	38	-1	-1	99	
Cell4=7	4	N	control	PS7_at	1	13	N	A	A	1	39	-1	-1	99	
Cell5=0	5	N	control	PS7_at	2	13	N	A	T	2	40	-1	-1	99	
Cell6=1	5	N	control	PS7_at	2	13	N	T	T	2	41	-1	-1	99	

[Unit8]
Name=NONE
Direction=1
NumAtoms=3
NumCells=6
UnitNumber=8
UnitType=3
NumberBlocks=1

[Unit8_Block1]
Name=PS8_at
BlockNumber=1
NumAtoms=3
NumCells=6
StartPosition=0
StopPosition=2
CellHeader=X	Y	PROBE	FEAT	QUAL	EXPOS	POS	CBASE	PBASE	TBASE	ATOM	INDEX	CODONIND	CODON	REGIONTYPE	REGION
Cell1=2	5	N	control	PS8_at	0	13	N	T	A	0	42	-1	-1	99	
Cell2=3	5	N	control	PS8_at	0	13	N	A	A	0	43	-1	-1	99	
Cell3=4	5	N	control	PS8_at	1	13	N	A	T	1	44	-1	-1	99	
Cell4=5	5	N	control	PS8_at	1	13	N	T	T	1	45	-1	-1	99	
Cell5=6	5	N	control	PS8_at	2	13	N	C	G	2	46	-1	-1	99	
Cell6=7	5	N	control	PS8_at	2	13	N	G	G	2	47	-1	-1	99	

[Unit9]
Name=NONE
Direction=1
NumAtoms=3
NumCells=6
UnitNumber=9
UnitType=3
NumberBlocks=1

[Unit9_Block1]
Name=PS9_at
BlockNumber=1
NumAtoms=3
NumCells=6
StartPosition=0
StopPosition=2
CellHeader=X	Y	PROBE	FEAT	QUAL	EXPOS	POS	CBASE	PBASE	TBASE	ATOM	INDEX	CODONIND	CODON	REGIONTYPE	REGION
Cell1=0	6	N	control	PS9_at	0	13	N	A	T	0	48	-1	-1	99	
Cell2=1	6	N	control	PS9_at	0	13	N	T	T	0	49	-1	-1	99	
Cell3=2	6	N	control	PS9_at	1	13	N	C	G	1	50	-1	-1	99	
Cell4=3	6	N	control	PS9_at	1	13	N	G	G	1	51	-1	-1	99	
Cell5=4	6	N	control	PS9_at	2	13	N	G	C	2	52	-1	-1	99	
Cell6=5	6	N	control	PS9_at	2	13	N	C	C	2	53	-1	-1	99	

[Unit10]
Name=NONE
Direction=1
NumAtoms=3
NumCells=6
UnitNumber=10
UnitType=3
NumberBlocks=1

[Unit10_Block1]
Name=PS10_at
BlockNumber=1
NumAtoms=3
NumCells=6
StartPosition=0
StopPosition=2
CellHeader=X	Y	PROBE	FEAT	QUAL	EXPOS	POS	CBASE	PBASE	TBASE	ATOM	INDEX	CODONIND	CODON	REGIONTYPE	REGION
Cell1=6	6	N	control	PS10_at	0	13	N	C	G	0	54	-1	-1	99	
Cell2=7	6	N	control	PS10_at	0	13	N	G	G	0	55	-1	-1	99	
Cell3=0	7	N	control	PS10_at	1	13	N	G	C	1	56	-1	-1	99	
Cell4=1	7	N	control	PS10_at	1	13	N	C	C	1	57	-1	-1	99	
Cell5=2	7	N	control	PS10_at	2	13	N	T	A	2	58	-1	-1	99	
Cell6=3	7	N	control	PS10_at	2	13	N	A	A	2	59	-1	-1	99	

