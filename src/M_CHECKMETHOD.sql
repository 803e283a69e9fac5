CREATE TABLE CHECKMETHOD (METHODCODE nvarchar(20) NOT NULL, NYEAR nvarchar(4) NOT NULL, METHODNAME nvarchar(50),
    METHODLEVEL nvarchar(20), ENTRANCEFEE decimal(18,2), FIXEDAIDFEE decimal(18,2), MAXAIDFEE decimal(18,2),
    AIDSORTCODE nvarchar(20), MINPROPORTION float, STATE nvarchar(10), REMARK nvarchar(200), PRIMARY KEY (METHODCODE, NYEAR))
GO
CREATE TABLE METHODLIST (METHODCODE nvarchar(20) NOT NULL, IDNO int NOT NULL, STARTFEE float, ENDFEE float, AIDRATE float,
    PRIMARY KEY (METHODCODE, IDNO))
GO
CREATE PROCEDURE proc_InsertCheckMEthod @methodCode nvarchar(20), @nyear nvarchar(4), @methodName nvarchar(50) = NULL,
    @methodLevel nvarchar(20) = NULL, @Entrancefee decimal(18,2), @Fixedaidfee decimal(18,2), @Maxaidfee decimal(18,2),
    @Aidsortcode nvarchar(20) = NULL, @MINPROPORTION float, @State nvarchar(10) = NULL, @remark nvarchar(200) = NULL
AS
INSERT INTO CHECKMETHOD VALUES (@methodCode, @nyear, @methodName, @methodLevel, @Entrancefee, @Fixedaidfee, @Maxaidfee,
    @Aidsortcode, @MINPROPORTION, @State, @remark);
GO
CREATE PROCEDURE proc_ModifyCheckMEthod @methodCode nvarchar(20), @nyear nvarchar(4), @methodName nvarchar(50) = NULL,
    @methodLevel nvarchar(20) = NULL, @Entrancefee decimal(18,2), @Fixedaidfee decimal(18,2), @Maxaidfee decimal(18,2),
    @Aidsortcode nvarchar(20) = NULL, @MINPROPORTION float, @State nvarchar(10) = NULL, @remark nvarchar(200) = NULL
AS
UPDATE CHECKMETHOD SET METHODNAME = @methodName, METHODLEVEL = @methodLevel, ENTRANCEFEE = @Entrancefee,
    FIXEDAIDFEE = @Fixedaidfee, MAXAIDFEE = @Maxaidfee, AIDSORTCODE = @Aidsortcode, MINPROPORTION = @MINPROPORTION,
    STATE = @State, REMARK = @remark
WHERE METHODCODE = @methodCode AND NYEAR = @nyear;
DELETE FROM METHODLIST WHERE METHODCODE = @methodCode;
GO
CREATE PROCEDURE proc_DeleteCheckMethod @methodCode nvarchar(20), @nyear nvarchar(4)
AS
DELETE FROM CHECKMETHOD WHERE METHODCODE = @methodCode AND NYEAR = @nyear;
DELETE FROM METHODLIST WHERE METHODCODE = @methodCode
    AND NOT EXISTS (SELECT * FROM CHECKMETHOD WHERE METHODCODE = @methodCode);
GO
CREATE PROCEDURE proc_AddMethodList @METHODCODE nvarchar(20), @IDNO int, @STARTFEE float, @ENDFEE float, @AIDRATE float
AS
INSERT INTO METHODLIST VALUES (@METHODCODE, @IDNO, @STARTFEE, @ENDFEE, @AIDRATE);
GO
CREATE PROCEDURE procModifyState @methodCode nvarchar(20), @nyear nvarchar(4), @State nvarchar(10) = NULL
AS
UPDATE CHECKMETHOD SET STATE = @State WHERE METHODCODE = @methodCode AND NYEAR = @nyear;
GO
CREATE PROCEDURE proc_IsExistsMethodCode @nyear nvarchar(4), @methodCode nvarchar(20)
AS
SELECT COUNT(*) FROM CHECKMETHOD WHERE NYEAR = @nyear AND METHODCODE = @methodCode;
GO
CREATE PROCEDURE proc_GetCheckMethod @nyear nvarchar(4)
AS
SELECT * FROM CHECKMETHOD WHERE NYEAR = @nyear ORDER BY METHODCODE;
GO
CREATE PROCEDURE proc_GetMethodList @methodCode nvarchar(20)
AS
SELECT * FROM METHODLIST WHERE METHODCODE = @methodCode ORDER BY IDNO;
GO
