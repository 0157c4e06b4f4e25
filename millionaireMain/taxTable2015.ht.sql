-- taxTable2015.ht: payroll withholding tables read by FormPayManager for pay periods from July 2015 (the Jet file of the
-- original, here SQLite; the build makes it). Same layout as taxTable.ht (periods before July 2015); the code counts heads
-- here as family + children.
-- taxTable: one row per monthly pay bracket in thousands of won (payFrom <= pay/1000 < payTo; 770 up to 10000 in steps of
-- 5, 10 and 20 as the simplified withholding table has them); tax1..tax11 = monthly income tax in won by head count.
-- From 10000 up the code takes max(taxN) and adds its share of the excess itself.
-- The amounts are worked out below from the income tax rules of the time, in their plain form: annual pay = 12 x the
-- bracket's middle; earned income deduction; 1,500,000 per head; pension 4.5 %, health 3.06 % and employment 0.65 %
-- insurance; rates 6/15/24/35 %; earned income tax credit (55 %, 30 % above 500,000 of tax, at most 660,000 up to
-- 55 million won of pay, falling to 630,000 at 70 million and to 500,000 above) and the standard tax credit of 130,000;
-- a twelfth of the year's tax, cut to tens.
CREATE TABLE taxTable (
	payFrom	INTEGER NOT NULL,
	payTo	INTEGER NOT NULL,
	tax1	INTEGER NOT NULL,
	tax2	INTEGER NOT NULL,
	tax3	INTEGER NOT NULL,
	tax4	INTEGER NOT NULL,
	tax5	INTEGER NOT NULL,
	tax6	INTEGER NOT NULL,
	tax7	INTEGER NOT NULL,
	tax8	INTEGER NOT NULL,
	tax9	INTEGER NOT NULL,
	tax10	INTEGER NOT NULL,
	tax11	INTEGER NOT NULL
);
WITH RECURSIVE
	b(payFrom, payTo) AS (SELECT 770, 775 UNION ALL
		SELECT payTo, payTo + CASE WHEN payTo < 1500 THEN 5 WHEN payTo < 3000 THEN 10 ELSE 20 END FROM b WHERE payTo <= 10000),
	n(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM n WHERE n < 11),
	a(payFrom, pay) AS (SELECT payFrom, 12.0 * CASE WHEN payFrom >= 10000 THEN 10000000 ELSE (payFrom + payTo) * 500 END FROM b),
	e(payFrom, pay, income) AS (SELECT payFrom, pay, pay - CASE WHEN pay <= 5e6 THEN pay * 0.7
		WHEN pay <= 15e6 THEN 3.5e6 + (pay - 5e6) * 0.4 WHEN pay <= 45e6 THEN 7.5e6 + (pay - 15e6) * 0.15
		WHEN pay <= 100e6 THEN 12e6 + (pay - 45e6) * 0.05 ELSE 14.75e6 + (pay - 100e6) * 0.02 END FROM a),
	t(payFrom, pay, n, base) AS (SELECT payFrom, pay, n, max(0, income - 1.5e6 * n - pay * (0.045 + 0.0306 + 0.0065)) FROM e, n),
	c(payFrom, pay, n, tax) AS (SELECT payFrom, pay, n, CASE WHEN base <= 12e6 THEN base * 0.06 WHEN base <= 46e6 THEN 720000 + (base - 12e6) * 0.15
		WHEN base <= 88e6 THEN 5.82e6 + (base - 46e6) * 0.24 ELSE 15.9e6 + (base - 88e6) * 0.35 END FROM t),
	d(payFrom, n, won) AS (SELECT payFrom, n, CAST(max(0, tax - 130000 - min(CASE WHEN pay <= 55e6 THEN 660000
		WHEN pay <= 70e6 THEN max(630000, 660000 - (pay - 55e6) * 0.005) ELSE max(500000, 630000 - (pay - 70e6) * 0.5) END,
		CASE WHEN tax <= 500000 THEN tax * 0.55 ELSE 275000 + (tax - 500000) * 0.3 END)) / 120 AS INTEGER) * 10 FROM c)
INSERT INTO taxTable SELECT b.payFrom, b.payTo,
	sum(won * (n = 1)), sum(won * (n = 2)), sum(won * (n = 3)), sum(won * (n = 4)), sum(won * (n = 5)), sum(won * (n = 6)),
	sum(won * (n = 7)), sum(won * (n = 8)), sum(won * (n = 9)), sum(won * (n = 10)), sum(won * (n = 11))
	FROM b, d WHERE d.payFrom = b.payFrom GROUP BY b.payFrom ORDER BY b.payFrom;
-- Insurance rates in percent, one row (the last row read wins): minus1 health, minus2 national pension, minus3 employment
-- insurance, minus4 local income tax as a share of the income tax.
CREATE TABLE insuranceTable (
	minus1	REAL NOT NULL,
	minus2	REAL NOT NULL,
	minus3	REAL NOT NULL,
	minus4	REAL NOT NULL
);
INSERT INTO insuranceTable (minus1, minus2, minus3, minus4) VALUES (3.06, 4.5, 0.65, 10);
