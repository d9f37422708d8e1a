-- Sample data for the stand-in PIM database (stubs/schema.sql): market WEB with languages EN and DA,
-- catalogue SHOP, and the sample company Demo with its items and its Product List Get procedure.
-- A year up to 1753 in Active From or Active To means no limit.

INSERT INTO [PIM Catalogue ML] VALUES
  ('SHOP', 'WEB', 'EN', 'Web shop', cast('Tools for home and garden' as blob), x'', 'Main catalogue',
   '1753-01-01 00:00:00', '1753-01-01 00:00:00', '2026-01-15 00:00:00', 'ADMIN'),
  ('SHOP', 'WEB', 'DA', 'Webbutik', cast('Værktøj til hus og have' as blob), x'', 'Hovedkatalog',
   '1753-01-01 00:00:00', '1753-01-01 00:00:00', '2026-01-15 00:00:00', 'ADMIN');

INSERT INTO [PIM Catalogue Line] VALUES
  ('SHOP', 'ROOT', '', 0, 0),
  ('SHOP', 'GARDEN', 'ROOT', 1, 20),
  ('SHOP', 'TOOLS', 'ROOT', 1, 10),
  ('SHOP', 'DRILLS', 'TOOLS', 2, 10);

-- The text of GARDEN is no longer active, and it has no Danish text.
INSERT INTO [PIM Group ML] VALUES
  ('ROOT', 'WEB', 'EN', 'All products', '', x'', x'', '', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '2026-01-15 00:00:00', 'ADMIN'),
  ('TOOLS', 'WEB', 'EN', 'Tools', '', x'', x'', '', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '2026-01-15 00:00:00', 'ADMIN'),
  ('DRILLS', 'WEB', 'EN', 'Drills', '', x'', x'', '', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '2026-01-15 00:00:00', 'ADMIN'),
  ('GARDEN', 'WEB', 'EN', 'Garden', '', x'', x'', '', '1753-01-01 00:00:00', '2020-12-31 00:00:00', '2026-01-15 00:00:00', 'ADMIN'),
  ('ROOT', 'WEB', 'DA', 'Alle produkter', '', x'', x'', '', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '2026-01-15 00:00:00', 'ADMIN'),
  ('TOOLS', 'WEB', 'DA', 'Værktøj', '', x'', x'', '', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '2026-01-15 00:00:00', 'ADMIN'),
  ('DRILLS', 'WEB', 'DA', 'Boremaskiner', '', x'', x'', '', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '2026-01-15 00:00:00', 'ADMIN');

-- DRILL-100 is the master of two variants; [System Name] is the company's item number.
INSERT INTO [PIM Product] VALUES
  ('DRILL-100', '', '1000', '5700000000017', 'TOOLCO'),
  ('DRILL-100-B', 'DRILL-100', '1001', '5700000000024', ''),
  ('DRILL-100-R', 'DRILL-100', '1002', '5700000000031', ''),
  ('HAMMER', '', '2000', '5700000000048', 'TOOLCO'),
  ('SAW', '', '2001', '5700000000055', 'TOOLCO'),
  ('LASER', '', '2002', '5700000000062', 'TOOLCO'),
  ('HOSE', '', '3000', '5700000000079', 'GARDENCO');

-- DRILL-100-R has no comment and empty descriptions of its own; the text of SAW is no longer
-- active and that of LASER not yet. DRILL-100-B has a Danish text and its master has none.
INSERT INTO [PIM Product ML] VALUES
  ('DRILL-100', 'WEB', 'EN', 'Cordless drill', '', cast('Compact 18 V drill with two batteries' as blob),
   cast('Keyless chuck, two speeds and a work light.' as blob), cast('Cordless drill for home and workshop' as blob), x'',
   'Best seller', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '', '2026-01-15 00:00:00', 'ADMIN'),
  ('DRILL-100-B', 'WEB', 'EN', 'Cordless drill, blue', '', cast('Blue housing' as blob), x'', x'', x'',
   'Blue edition', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '', '2026-01-15 00:00:00', 'ADMIN'),
  ('DRILL-100-R', 'WEB', 'EN', 'Cordless drill, red', '', x'', x'', x'', x'',
   '', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '', '2026-01-15 00:00:00', 'ADMIN'),
  ('HAMMER', 'WEB', 'EN', 'Claw hammer', '', cast('Steel claw hammer' as blob), x'', cast('Claw hammer with rubber grip' as blob), x'',
   '', '2020-01-01 00:00:00', '2099-12-31 00:00:00', '', '2026-01-15 00:00:00', 'ADMIN'),
  ('SAW', 'WEB', 'EN', 'Hand saw', '', cast('Fine tooth saw' as blob), x'', x'', x'',
   '', '1753-01-01 00:00:00', '2020-06-30 00:00:00', 'HAMMER', '2026-01-15 00:00:00', 'ADMIN'),
  ('LASER', 'WEB', 'EN', 'Laser level', '', cast('Cross line laser' as blob), x'', x'', x'',
   '', '2099-01-01 00:00:00', '1753-01-01 00:00:00', '', '2026-01-15 00:00:00', 'ADMIN'),
  ('HOSE', 'WEB', 'EN', 'Garden hose', '', cast('Flexible hose' as blob), x'', x'', x'',
   '', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '', '2026-01-15 00:00:00', 'ADMIN'),
  ('DRILL-100-B', 'WEB', 'DA', 'Akku-boremaskine, blå', '', cast('Blåt kabinet' as blob), x'', x'', x'',
   '', '1753-01-01 00:00:00', '1753-01-01 00:00:00', '', '2026-01-15 00:00:00', 'ADMIN'),
  ('HAMMER', 'WEB', 'DA', 'Klohammer', '', cast('Klohammer af stål' as blob), x'', x'', x'',
   '', '2020-01-01 00:00:00', '2099-12-31 00:00:00', '', '2026-01-15 00:00:00', 'ADMIN');

INSERT INTO [PIM Product In Group] VALUES
  ('TOOLS', 'WEB', 'HAMMER', 10), ('TOOLS', 'WEB', 'SAW', 20), ('TOOLS', 'WEB', 'LASER', 30),
  ('DRILLS', 'WEB', 'DRILL-100', 10), ('DRILLS', 'WEB', 'DRILL-100-B', 20), ('DRILLS', 'WEB', 'DRILL-100-R', 30),
  ('GARDEN', 'WEB', 'HOSE', 10);

INSERT INTO [PIM Attribute] VALUES
  ('VOLTAGE', 'TECH', 'VOLTAGE', 'Decimal', 0, 1, 'V'),
  ('COLOUR', 'TECH', 'COLOUR', 'Text', 30, 1, ''),
  ('WEIGHT', 'SIZE', 'WEIGHT', 'Decimal', 0, 1, 'kg'),
  ('LENGTH', 'SIZE', 'LENGTH', 'Decimal', 0, 1, 'm');

INSERT INTO [PIM Attribute ML] VALUES
  ('VOLTAGE', 'EN', 'Voltage', '', cast('Battery voltage' as blob), 20, '2026-01-15 00:00:00', 'ADMIN'),
  ('COLOUR', 'EN', 'Colour', '', cast('Housing colour' as blob), 10, '2026-01-15 00:00:00', 'ADMIN'),
  ('WEIGHT', 'EN', 'Weight', '', cast('Net weight' as blob), 10, '2026-01-15 00:00:00', 'ADMIN'),
  ('LENGTH', 'EN', 'Length', '', x'', 20, '2026-01-15 00:00:00', 'ADMIN');

INSERT INTO [PIM Attribute Group ML] VALUES
  ('TECH', 'EN', 'Technical data', '', x'', 10, '2026-01-15 00:00:00', 'ADMIN'),
  ('SIZE', 'EN', 'Dimensions', '', x'', 20, '2026-01-15 00:00:00', 'ADMIN'),
  ('TECH', 'DA', 'Tekniske data', '', x'', 10, '2026-01-15 00:00:00', 'ADMIN'),
  ('SIZE', 'DA', 'Mål', '', x'', 20, '2026-01-15 00:00:00', 'ADMIN');

INSERT INTO [PIM Attribute On Product] VALUES
  ('VOLTAGE', 'WEB', 'EN', 'DRILL-100', '18', '2026-01-15 00:00:00', 'ADMIN'),
  ('WEIGHT', 'WEB', 'EN', 'DRILL-100', '1.6', '2026-01-15 00:00:00', 'ADMIN'),
  ('COLOUR', 'WEB', 'EN', 'DRILL-100-B', 'Blue', '2026-01-15 00:00:00', 'ADMIN'),
  ('COLOUR', 'WEB', 'EN', 'DRILL-100-R', 'Red', '2026-01-15 00:00:00', 'ADMIN'),
  ('WEIGHT', 'WEB', 'EN', 'DRILL-100-R', '1.7', '2026-01-15 00:00:00', 'ADMIN'),
  ('WEIGHT', 'WEB', 'EN', 'HAMMER', '0.6', '2026-01-15 00:00:00', 'ADMIN'),
  ('LENGTH', 'WEB', 'EN', 'HOSE', '25', '2026-01-15 00:00:00', 'ADMIN');

-- [PIM Source]: 2 = Product, 3 = Group (PimImageRelation.PimEntity).
INSERT INTO [PIM Image Relation] VALUES
  (0, 'a0000000-0000-0000-0000-000000000001', 'b0000000-0000-0000-0000-000000000001', 2, 'DRILL-100', 'WEB', 'EN', 'MAIN', 2,
   'drill-side.jpg', 'Drill from the side', 'Side', 800, 600, 0, 0, 0, 0, '2026-01-15 00:00:00', 'ADMIN', 72),
  (0, 'a0000000-0000-0000-0000-000000000002', 'b0000000-0000-0000-0000-000000000002', 2, 'DRILL-100', 'WEB', 'EN', 'MAIN', 1,
   'drill-front.jpg', 'Drill from the front', 'Front', 800, 600, 10, 0, 10, 0, '2026-01-15 00:00:00', 'ADMIN', 72),
  (0, 'a0000000-0000-0000-0000-000000000003', 'b0000000-0000-0000-0000-000000000003', 2, 'DRILL-100', 'WEB', 'EN', 'DETAIL', 0,
   'drill-chuck.jpg', 'The chuck', 'Chuck', 400, 400, 0, 0, 0, 0, '2026-01-15 00:00:00', 'ADMIN', 150),
  (0, 'a0000000-0000-0000-0000-000000000004', 'b0000000-0000-0000-0000-000000000004', 2, 'DRILL-100', 'WEB', 'DA', 'MAIN', 1,
   'drill-front.jpg', 'Boremaskine forfra', 'Forfra', 800, 600, 0, 0, 0, 0, '2026-01-15 00:00:00', 'ADMIN', 72),
  (0, 'a0000000-0000-0000-0000-000000000005', 'b0000000-0000-0000-0000-000000000005', 2, 'HAMMER', 'WEB', 'EN', 'DETAIL', 1,
   'hammer-head.jpg', 'The head', 'Head', 400, 400, 0, 0, 0, 0, '2026-01-15 00:00:00', 'ADMIN', 150),
  (0, 'a0000000-0000-0000-0000-000000000006', 'b0000000-0000-0000-0000-000000000006', 3, 'TOOLS', 'WEB', 'EN', 'MAIN', 1,
   'tools.jpg', 'Tools', 'Tools', 1200, 400, 0, 0, 0, 0, '2026-01-15 00:00:00', 'ADMIN', 72);

-- The sample company Demo: its items, and its Product List Get over the catalogue search table.
CREATE TABLE [Demo$Item] ([No_] nvarchar PRIMARY KEY, [Base Unit of Measure] nvarchar, [Unit Price] decimal, [Inventory] decimal);
INSERT INTO [Demo$Item] VALUES ('1000', 'PCS', 899.00, 12), ('1001', 'PCS', 949.00, 3), ('2000', 'PCS', 129.50, 40);

INSERT INTO [Procedure] VALUES ('Demo$Product List Get', '
select s.[PIM Product Code], s.[PIM Group Code],
  case when length(@Search) = 0 then 0
    else (length(s.[SearchText]) - length(replace(lower(s.[SearchText]), lower(@Search), ''''))) / length(@Search) end as [SearchRank],
  p.[PIM Master Code], p.[EAN], p.[PIM Manufacturer Code], m.[Product Name], null as [Manufacturer Name], m.[Description],
  m.[Substituted By], (select count(*) from [PIM Product] v where v.[PIM Master Code] = p.[PIM Product Code]) as [Variants],
  s.[Primary Image Id] as [Image Id], i.[No_] as [Item No], i.[Base Unit of Measure], i.[Inventory] as [InStock],
  null as [InSale], i.[Unit Price] as [List Price], i.[Unit Price] as [Price], null as [Currency Code], null as [Vat Pct],
  null as [Best Price], null as [Bought Quantity], null as [Last Bought], null as [Order Quantity]
from [Catalogue Search] s
join [PIM Product] p on p.[PIM Product Code] = s.[PIM Product Code]
left join [PIM Product ML] m on m.[PIM Product Code] = s.[PIM Product Code] and m.[PIM Market Code] = s.[PIM Market Code]
  and m.[PIM Language Code] = s.[PIM Language Code]
left join [Demo$Item] i on i.[No_] = p.[System Name]
where s.[PIM Catalogue Code] = @CatalogueCode and s.[PIM Market Code] = @MarketCode and s.[PIM Language Code] = @LanguageCode
  and (length(@GroupCode) = 0 or s.[PIM Group Code] = @GroupCode)
  and (length(@ProductCode) = 0 or s.[PIM Product Code] = @ProductCode)
  and (length(@Search) = 0 or instr(lower(s.[SearchText]), lower(@Search)) > 0)
order by [SearchRank] desc, s.[PIM Product Code]');
