-- lanrerelPostIt.dll: PostIt's database (the Jet file of the original, here SQLite; the build makes it from this script).
-- Columns stand in the order the code reads them by position (loadPostIt, select * from postItSetup).
-- postDate holds the background colour (ARGB as text), postState the opacity step "0".."9", skinType "1" = open at start.
CREATE TABLE postIt (
	postItID	INTEGER PRIMARY KEY AUTOINCREMENT,
	postMemo	TEXT NOT NULL,
	postDate	TEXT NOT NULL,
	skinType	TEXT NOT NULL,
	postState	TEXT NOT NULL,
	locationX	INTEGER NOT NULL,
	locationY	INTEGER NOT NULL,
	postMemoText	TEXT NOT NULL,
	sizeWidth	INTEGER NOT NULL,
	sizeHeight	INTEGER NOT NULL,
	topMost	TEXT NOT NULL
);
-- The one settings row (the code only updates it, with no WHERE): title strip on, grip in front, word wrap on,
-- scroll bars shown, start type 3 (no automatic start).
CREATE TABLE postItSetup (
	titleBarChk	TEXT,
	resizeImageChk	TEXT,
	wordwrapChk	TEXT,
	scrollBarChk	TEXT,
	startType	TEXT
);
INSERT INTO postItSetup VALUES ('1', '1', '1', '2', '3');
