-- What the program needs to start and be used: the administrator, the administrators' role
-- (named by the AdminRoleName setting) with every right on every program, program types,
-- the program registry and the menu.

INSERT INTO sys_user (uid, emp_no, name, passwd, dept, team, accp) VALUES ('SYSADMIN', 'SYSADMIN', N'系统管理员', 'admin', '', '', 1)
INSERT INTO sys_role (role_code, remark, disabled_) VALUES ('ADMIN', N'系统管理员', 0)
INSERT INTO sys_user_role (user_id, role_code) VALUES ('SYSADMIN', 'ADMIN')

INSERT INTO sys_prog_type (code, descr) VALUES ('SYS', N'系统管理')
INSERT INTO sys_prog_type (code, descr) VALUES ('STK', N'库存管理')

INSERT INTO ParameterSet (print_qty_set) VALUES (3)

INSERT INTO sys_program (code, type, form_report, descr, namespace_) VALUES ('A1001', 'SYS', 1, N'角色权限', 'UISystem')
INSERT INTO sys_program (code, type, form_report, descr, namespace_) VALUES ('A1004', 'SYS', 1, N'系统程序', 'UISystem')
INSERT INTO sys_program (code, type, form_report, descr, namespace_) VALUES ('S1004', 'STK', 1, N'基础信息设置', 'UIStock')
INSERT INTO sys_program (code, type, form_report, descr, namespace_) VALUES ('S2002', 'STK', 1, N'标签补打', 'UIStock')
INSERT INTO sys_program (code, type, form_report, descr, namespace_) VALUES ('S3002', 'STK', 2, N'库存查询', 'UIStock')
INSERT INTO sys_program (code, type, form_report, descr, namespace_) VALUES ('Form1', 'STK', 1, N'股票数据下载', 'UIStock')

INSERT INTO sys_menu (menu_id, menu_text, menu_text_e, p_menuid, order_id, prog_code, privi_code) VALUES (1, N'系统管理', 'System', 0, 1, '', '')
INSERT INTO sys_menu (menu_id, menu_text, menu_text_e, p_menuid, order_id, prog_code, privi_code) VALUES (2, N'角色权限', 'Roles', 1, 1, 'A1001', 'A1001')
INSERT INTO sys_menu (menu_id, menu_text, menu_text_e, p_menuid, order_id, prog_code, privi_code) VALUES (3, N'系统程序', 'Programs', 1, 2, 'A1004', 'A1004')
INSERT INTO sys_menu (menu_id, menu_text, menu_text_e, p_menuid, order_id, prog_code, privi_code) VALUES (4, N'库存管理', 'Stock', 0, 2, '', '')
INSERT INTO sys_menu (menu_id, menu_text, menu_text_e, p_menuid, order_id, prog_code, privi_code) VALUES (5, N'基础信息设置', 'Packing', 4, 1, 'S1004', 'S1004')
INSERT INTO sys_menu (menu_id, menu_text, menu_text_e, p_menuid, order_id, prog_code, privi_code) VALUES (6, N'标签补打', 'Label reprint', 4, 2, 'S2002', 'S2002')
INSERT INTO sys_menu (menu_id, menu_text, menu_text_e, p_menuid, order_id, prog_code, privi_code) VALUES (7, N'库存查询', 'Stock query', 4, 3, 'S3002', 'S3002')
INSERT INTO sys_menu (menu_id, menu_text, menu_text_e, p_menuid, order_id, prog_code, privi_code) VALUES (8, N'股票数据下载', 'Stock data', 4, 4, 'Form1', 'Form1')
GO

INSERT INTO sys_role_prog (role_code, prog_id, read_, write_, delete_, approve)
SELECT 'ADMIN', code, 1, 1, 1, 1 FROM sys_program
GO
