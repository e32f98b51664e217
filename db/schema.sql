-- The WMS database: every table, view and procedure that the program's SQL uses.
-- T-SQL; batches are separated by GO.

CREATE TABLE sys_user (
    uid char(10) NOT NULL PRIMARY KEY,
    emp_no char(10) NULL,
    name nvarchar(30) NULL,
    passwd char(10) NULL,
    dept char(5) NULL,
    team char(5) NULL,
    accp int NULL,
    def_dir varchar(30) NULL,
    bup_dir varchar(30) NULL,
    email varchar(80) NULL,
    sign_image image NULL
)
CREATE TABLE sys_user_role (user_id char(10) NOT NULL, role_code char(10) NOT NULL, PRIMARY KEY (user_id, role_code))
CREATE TABLE sys_user_pline (user_id char(10) NOT NULL, ledger char(10) NOT NULL, pdt_line char(10) NOT NULL)
CREATE TABLE sys_user_pteam (user_id char(10) NOT NULL, team_cd char(5) NOT NULL)
CREATE TABLE sys_user_steam (user_id char(10) NOT NULL, team_cd char(5) NOT NULL)
CREATE TABLE sys_user_loca (user_id char(10) NOT NULL, loca char(10) NOT NULL)
CREATE TABLE sys_user_menu (user_id char(10) NOT NULL, menu_id int NOT NULL)
CREATE TABLE sys_user_prog (user_id char(10) NOT NULL, prog_id char(20) NOT NULL)
CREATE TABLE department (code char(5) NOT NULL PRIMARY KEY, desc_c nvarchar(40) NULL)

CREATE TABLE sys_role (
    role_code char(10) NOT NULL PRIMARY KEY,
    remark nvarchar(60) NULL,
    disabled_ bit NOT NULL DEFAULT 0
)
-- A1001A inserts without naming columns, so the order is role, program, then the four rights.
CREATE TABLE sys_role_prog (
    role_code char(10) NOT NULL,
    prog_id char(20) NOT NULL,
    read_ int NOT NULL DEFAULT 0,
    write_ int NOT NULL DEFAULT 0,
    delete_ int NOT NULL DEFAULT 0,
    approve int NOT NULL DEFAULT 0,
    PRIMARY KEY (role_code, prog_id)
)
CREATE TABLE sys_prog_type (code char(5) NOT NULL PRIMARY KEY, descr nvarchar(40) NULL)
CREATE TABLE sys_program (
    code char(20) NOT NULL PRIMARY KEY,
    type char(5) NULL,
    form_report int NULL,
    ref_no varchar(20) NULL,
    descr nvarchar(60) NULL,
    remark nvarchar(200) NULL,
    design_by nvarchar(20) NULL,
    design_ok datetime NULL,
    assign_to nvarchar(20) NULL,
    complete_dt datetime NULL,
    test_by nvarchar(20) NULL,
    test_dt datetime NULL,
    lupd_by nvarchar(20) NULL,
    lupd_dt datetime NULL,
    apply_by nvarchar(20) NULL,
    ndate int NULL,
    mon_start_dt datetime NULL,
    namespace_ varchar(60) NULL
)
CREATE TABLE sys_menu (
    menu_id int NOT NULL PRIMARY KEY,
    menu_text nvarchar(60) NULL,
    menu_text_e varchar(60) NULL,
    p_menuid int NOT NULL DEFAULT 0,
    order_id int NOT NULL DEFAULT 0,
    prog_code char(20) NULL,
    remark nvarchar(100) NULL,
    para_value nvarchar(100) NULL,
    privi_code char(20) NULL
)

CREATE TABLE ledger (
    code char(10) NOT NULL PRIMARY KEY,
    co_e varchar(80) NULL,
    co_c nchar(40) NULL,
    add_e1 varchar(200) NULL,
    add_c1 nvarchar(200) NULL,
    email varchar(80) NULL,
    homepage varchar(80) NULL,
    contact nvarchar(30) NULL,
    tel varchar(30) NULL,
    fax varchar(30) NULL,
    local_cur char(5) NULL
)
CREATE TABLE pdt_line (ledger char(10) NOT NULL, pdt_line char(10) NOT NULL, desc_c nvarchar(20) NULL, PRIMARY KEY (ledger, pdt_line))
CREATE TABLE exrate (x_code char(5) NOT NULL, y_code char(5) NOT NULL, eff_date datetime NOT NULL, x_ratio decimal(18,6) NULL, y_ratio decimal(18,6) NULL)
-- Unit conversions: to_qty = fm_qty * rate; uomconv holds the rates of one material size.
CREATE TABLE baseconv (fm_unit char(5) NOT NULL, to_unit char(5) NOT NULL, rate decimal(18,8) NOT NULL)
CREATE TABLE uomconv (mat_code char(20) NOT NULL, mat_size decimal(18,4) NOT NULL, size_unit char(5) NOT NULL, fm_unit char(5) NOT NULL, to_unit char(5) NOT NULL, rate decimal(18,8) NOT NULL)
CREATE TABLE print_log (
    log_id int IDENTITY(1,1) PRIMARY KEY,
    ledger char(10) NULL,
    pdt_line char(10) NULL,
    form_id varchar(10) NULL,
    report_id varchar(20) NULL,
    descr nvarchar(100) NULL,
    log_type int NULL,
    print_by char(10) NULL,
    print_time datetime NULL,
    print_no varchar(20) NULL
)
CREATE TABLE moshpsch_h (
    sch_id int IDENTITY(1,1) PRIMARY KEY,
    ledger char(2) NULL,
    pdt_line char(3) NULL,
    matcode1 varchar(30) NULL,
    matcode2 varchar(30) NULL,
    matsize1 decimal(18,4) NULL,
    matsize2 decimal(18,4) NULL,
    matcolor1 varchar(30) NULL,
    matcolor2 varchar(30) NULL,
    start_time datetime NULL,
    create_by char(10) NULL,
    create_dt datetime NULL
)

CREATE TABLE Warehouse (cWhCode varchar(20) NOT NULL PRIMARY KEY, cWhName nvarchar(60) NULL)
CREATE TABLE Customer (cCusCode varchar(20) NOT NULL PRIMARY KEY, cCusName nvarchar(100) NULL)
CREATE TABLE Inventory (cInvCode varchar(20) NOT NULL PRIMARY KEY, cInvName nvarchar(100) NULL, cInvStd nvarchar(100) NULL)
CREATE TABLE CusInvContrapose (cCusCode varchar(20) NOT NULL, cInvCode varchar(20) NOT NULL, cCusInvCode varchar(40) NULL, cCusInvName nvarchar(100) NULL)
-- Packing of an item, per demand code (an empty one applies to the item as a whole).
CREATE TABLE BaseSet (
    cInvCode varchar(20) NOT NULL,
    Demandcode varchar(20) NOT NULL DEFAULT '',
    cCusCode varchar(20) NULL,
    GuiGe nvarchar(60) NULL,
    WeiShu decimal(18,4) NULL,
    StandardQty decimal(18,4) NULL,
    BoxQty int NULL,
    SparesQty decimal(18,4) NULL,
    SparesUnit nvarchar(10) NULL,
    SparesCondition nvarchar(20) NULL,
    PackingUnit nvarchar(10) NULL,
    LayerQty int NULL,
    LayerUnit nvarchar(10) NULL,
    BundleQty int NULL,
    BundleUnit nvarchar(10) NULL,
    PiecesQty int NULL,
    PiecesUnit nvarchar(10) NULL,
    PRIMARY KEY (cInvCode, Demandcode)
)
-- One row a label: a piece, or an outer carton that the pieces name in mBarCode.
CREATE TABLE Stock (
    BarCode varchar(40) NOT NULL PRIMARY KEY,
    mBarCode varchar(40) NULL,
    MoCode varchar(30) NULL,
    Demandcode varchar(20) NULL,
    cCusCode varchar(20) NULL,
    cInvCode varchar(20) NULL,
    cWhCode varchar(20) NULL,
    Batch varchar(30) NULL,
    qty decimal(18,4) NULL,
    s_Qty decimal(18,4) NULL,
    Weight decimal(18,4) NULL,
    s_Weight decimal(18,4) NULL,
    status nvarchar(10) NULL,
    create_dt datetime NULL,
    create_by char(10) NULL,
    zf_dt datetime NULL,
    zf_by char(10) NULL,
    PackingUnit nvarchar(10) NULL,
    weishu decimal(18,4) NULL,
    location varchar(30) NULL,
    print_qty int NULL
)
CREATE TABLE ParameterSet (print_qty_set int NULL)
CREATE TABLE MT_in_detail (BarCode varchar(40) NOT NULL, McInvCode varchar(20) NULL, MDemandcode varchar(20) NULL, location varchar(30) NULL, scan_dt datetime NULL)
CREATE TABLE MT_Out (dno varchar(20) NOT NULL PRIMARY KEY, status nvarchar(10) NULL, create_dt datetime NULL)
CREATE TABLE MT_Out_Detail (
    dno varchar(20) NOT NULL,
    barcode varchar(40) NOT NULL,
    cWhCode varchar(20) NULL,
    MDemandcode varchar(20) NULL,
    McInvCode varchar(20) NULL,
    Batch varchar(30) NULL,
    s_qty decimal(18,4) NULL,
    bp_qty decimal(18,4) NULL,
    s_Weight decimal(18,4) NULL,
    bp_Weight decimal(18,4) NULL
)
-- What an issue note sets aside of a batch before it is scanned.
CREATE TABLE MT_Out_fp (dno varchar(20) NOT NULL, cWhCode varchar(20) NULL, Demandcode varchar(20) NULL, cInvCode varchar(20) NULL, FpBatch varchar(30) NULL, f_qty decimal(18,4) NULL)
GO

CREATE VIEW v_Warehouse AS
SELECT cWhCode AS 仓库编码, cWhName AS 仓库名称 FROM Warehouse
GO

-- Allocated and scanned quantities of the issue notes not yet submitted, one row a batch.
CREATE VIEW v_Out_fp AS
SELECT f.cWhCode, f.Demandcode, f.cInvCode, f.FpBatch, SUM(f.f_qty) AS f_qty
FROM MT_Out_fp f INNER JOIN MT_Out o ON o.dno = f.dno
WHERE o.status = N'未提交'
GROUP BY f.cWhCode, f.Demandcode, f.cInvCode, f.FpBatch
GO

CREATE VIEW v_out_scan AS
SELECT d.cWhCode, d.MDemandcode, d.McInvCode, d.Batch, SUM(d.s_qty) AS s_qty
FROM MT_Out_Detail d INNER JOIN MT_Out o ON o.dno = d.dno
WHERE o.status = N'未提交'
GROUP BY d.cWhCode, d.MDemandcode, d.McInvCode, d.Batch
GO

-- The columns of one table.
CREATE PROCEDURE sp_sqltable
    @table_name1 nvarchar(128)
AS
SELECT COLUMN_NAME AS column_name, DATA_TYPE AS data_type, CHARACTER_MAXIMUM_LENGTH AS max_length,
       NUMERIC_PRECISION AS num_precision, NUMERIC_SCALE AS num_scale, IS_NULLABLE AS is_nullable
FROM INFORMATION_SCHEMA.COLUMNS
WHERE TABLE_NAME = @table_name1 AND TABLE_SCHEMA = SCHEMA_NAME()
ORDER BY ORDINAL_POSITION
GO

-- Sessions that block another, and those that they block.
CREATE PROCEDURE sp_find_block
AS
SELECT spid, blocked, waittime, status, loginame, hostname, program_name, cmd, open_tran
FROM master..sysprocesses
WHERE blocked <> 0 OR spid IN (SELECT blocked FROM master..sysprocesses WHERE blocked <> 0)
ORDER BY spid
GO

-- An amount in another currency, by the latest rate of the pair or of its reverse; NULL when none.
CREATE PROCEDURE sp_currconv
    @fm_curr char(5), @fm_cost decimal(18,4), @to_curr char(5), @to_cost decimal(18,8) OUTPUT
AS
SET @to_cost = COALESCE(
    (SELECT TOP 1 @fm_cost * y_ratio / x_ratio FROM exrate
     WHERE x_code = @fm_curr AND y_code = @to_curr AND x_ratio <> 0 ORDER BY eff_date DESC),
    (SELECT TOP 1 @fm_cost * x_ratio / y_ratio FROM exrate
     WHERE x_code = @to_curr AND y_code = @fm_curr AND y_ratio <> 0 ORDER BY eff_date DESC))
GO

-- A quantity of one material (code, size and size unit) in another unit; NULL for an unknown pair.
CREATE PROCEDURE sp_uomconv
    @mcode1 char(20), @msize1 decimal(18,4), @msunit1 char(5), @fm_unit char(5), @fm_qty decimal(18,4),
    @to_unit char(5), @to_qty decimal(18,8) OUTPUT
AS
SET @to_qty = (SELECT TOP 1 @fm_qty * rate FROM uomconv
               WHERE mat_code = @mcode1 AND mat_size = @msize1 AND size_unit = @msunit1
                 AND fm_unit = @fm_unit AND to_unit = @to_unit)
GO

-- A quantity in another unit, without a material; NULL for an unknown pair.
CREATE PROCEDURE sp_baseconv
    @fm_unit char(5), @fm_qty decimal(18,4), @to_unit char(5), @to_qty decimal(18,8) OUTPUT
AS
SET @to_qty = (SELECT TOP 1 @fm_qty * rate FROM baseconv WHERE fm_unit = @fm_unit AND to_unit = @to_unit)
GO
