-- What the program needs to start and be used: the administrator, the administrators' role
-- (named by the AdminRoleName setting) with every right on every program, program types,
-- the program registry and the menu.

INSERT INTO sys_user (uid, emp_no, name, passwd, dept, team, accp) VALUES ('SYSADMIN', 'SYSADMIN', N'系统管理员', 'admin', '', '', 1)
INSERT INTO sys_role (role_code, remark, disabled_) VALUES ('ADMIN', N'系统管理员', 0)
INSERT INTO sys_user_role (user_id, role_code) VALUES ('SYSADMIN', 'ADMIN')

INSERT INTO sys_prog_type (code, descr) VALUES ('SYS', N'系统管理')
INSERT INTO sys_prog_type (code, descr) VALUES ('STK', N'库存管理')

INSERT INTO ParameterSet (print_qty_set) VALUES (3)
GO

INSERT INTO sys_role_prog (role_code, prog_id, read_, write_, delete_, approve)
SELECT 'ADMIN', code, 1, 1, 1, 1 FROM sys_program
GO
