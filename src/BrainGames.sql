BEGIN;
CREATE TABLE equation (qid INTEGER PRIMARY KEY, question TEXT, answer TEXT, op1 TEXT, op2 TEXT, op3 TEXT, op4 TEXT, level INTEGER, point INTEGER);
INSERT INTO equation VALUES
(1, '7 + 5 = ?', '12', '11', '12', '13', '14', 1, 10),
(2, '9 - 4 = ?', '5', '5', '4', '6', '3', 1, 10),
(3, '3 x 4 = ?', '12', '7', '10', '14', '12', 1, 10),
(4, '18 + 27 = ?', '45', '44', '35', '45', '46', 2, 10),
(5, '56 / 8 = ?', '7', '6', '7', '8', '9', 2, 10),
(6, '13 x 6 = ?', '78', '78', '72', '68', '84', 2, 10),
(7, '(15 + 9) / 4 = ?', '6', '5', '8', '7', '6', 3, 10),
(8, '7 x 8 - 19 = ?', '37', '39', '37', '47', '35', 3, 10),
(9, '144 / 12 + 17 = ?', '29', '31', '28', '29', '19', 3, 10);
CREATE TABLE operator (qid INTEGER PRIMARY KEY, question TEXT, answer TEXT, level INTEGER, point INTEGER);
INSERT INTO operator VALUES
(1, '6 ? 3 = 18', 'x', 1, 10),
(2, '9 ? 4 = 5', '-', 1, 10),
(3, '8 ? 2 = 4', '/', 1, 10),
(4, '12 ? 3 ? 2 = 8', '/ x', 2, 10),
(5, '7 ? 5 ? 3 = 9', '+ -', 2, 10),
(6, '4 ? 6 ? 1 = 25', 'x +', 2, 10);
COMMIT;
