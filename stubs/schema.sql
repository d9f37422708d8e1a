-- Stand-in for the PIM database on SQL Server: its tables and stored procedures, in SQLite.
-- Each [Procedure] row holds the query that "exec [pim].[Name] @Arg = ..." runs (see SqlCeStub.cs);
-- an argument left out is NULL. @LimitDate, when given, leaves out texts not active on that date.
-- Texts are UTF-16, so cast('...' as blob) stores a description as PimProductML reads it.
PRAGMA encoding = 'UTF-16le';

CREATE TABLE [PIM Product] ([PIM Product Code] nvarchar PRIMARY KEY, [PIM Master Code] nvarchar, [System Name] nvarchar,
  [EAN] nvarchar, [PIM Manufacturer Code] nvarchar);
CREATE TABLE [PIM Product ML] ([PIM Product Code] nvarchar, [PIM Market Code] nvarchar, [PIM Language Code] nvarchar,
  [Product Name] nvarchar, [Nav Summary] nvarchar, [Description] image, [Long Description] image, [Description Web] image,
  [Long Description Web] image, [Comment] nvarchar, [Active From] datetime, [Active To] datetime, [Substituted By] nvarchar,
  [Last Updated] datetime, [Last Updated By] nvarchar);
CREATE TABLE [PIM Image Relation] ([Is From Master] tinyint, [Image ID] uniqueidentifier, [Image Instance ID] uniqueidentifier,
  [PIM Source] int, [PIM Code] nvarchar, [PIM Market Code] nvarchar, [PIM Language Code] nvarchar, [PIM Image Type Code] nvarchar,
  [Sort Order] int, [File Name] nvarchar, [Description] nvarchar, [Tooltip] nvarchar, [Width] int, [Height] int, [Crop Top] int,
  [Crop Left] int, [Crop Bottom] int, [Crop Right] int, [Last Updated] datetime, [Last Updated By] nvarchar, [Resolution] int);
CREATE TABLE [PIM Group ML] ([PIM Group Code] nvarchar, [PIM Market Code] nvarchar, [PIM Language Code] nvarchar,
  [Group Name] nvarchar, [Nav Summary] nvarchar, [Description] image, [Long Description] image, [Comment] nvarchar,
  [Active From] datetime, [Active To] datetime, [Last Updated] datetime, [Last Updated By] nvarchar);
CREATE TABLE [PIM Product In Group] ([PIM Group Code] nvarchar, [PIM Market Code] nvarchar, [PIM Product Code] nvarchar,
  [Sort Order] int);
CREATE TABLE [PIM Attribute] ([PIM Attribute Code] nvarchar PRIMARY KEY, [PIM Attribute Group Code] nvarchar,
  [System Name] nvarchar, [Data Type] nvarchar, [Length] int, [Searchable] tinyint, [Measure] nvarchar);
CREATE TABLE [PIM Attribute ML] ([PIM Attribute Code] nvarchar, [PIM Language Code] nvarchar, [Attribute Name] nvarchar,
  [Nav Summary] nvarchar, [Description] image, [Sort Order] int, [Last Updated] datetime, [Last Updated By] nvarchar);
CREATE TABLE [PIM Attribute Group ML] ([PIM Attribute Group Code] nvarchar, [PIM Language Code] nvarchar,
  [Attribute Group Name] nvarchar, [Nav Summary] nvarchar, [Description] image, [Sort Order] int, [Last Updated] datetime,
  [Last Updated By] nvarchar);
CREATE TABLE [PIM Attribute On Product] ([PIM Attribute Code] nvarchar, [PIM Market Code] nvarchar, [PIM Language Code] nvarchar,
  [PIM Product Code] nvarchar, [Attribute Value] nvarchar, [Last Updated] datetime, [Last Updated By] nvarchar);
CREATE TABLE [PIM Catalogue ML] ([PIM Catalogue Code] nvarchar, [PIM Market Code] nvarchar, [PIM Language Code] nvarchar,
  [Catalogue Name] nvarchar, [Description] image, [Long Description] image, [Comment] nvarchar, [Active From] datetime,
  [Active To] datetime, [Last Updated] datetime, [Last Updated By] nvarchar);
CREATE TABLE [PIM Catalogue Line] ([PIM Catalogue Code] nvarchar, [PIM Group Code] nvarchar, [PIM Parent Group Code] nvarchar,
  [Group Level] int, [Sort Order] int);
CREATE TABLE [Catalogue Search] ([PIM Catalogue Code] nvarchar, [PIM Market Code] nvarchar, [PIM Language Code] nvarchar,
  [PIM Group Code] nvarchar, [PIM Product Code] nvarchar, [SearchText] nvarchar, [Description] nvarchar,
  [Description Web] nvarchar, [Primary Image Id] uniqueidentifier);
CREATE TABLE [Procedure] ([Name] nvarchar PRIMARY KEY, [Body] nvarchar);

INSERT INTO [Procedure] VALUES ('Catalogue Get', '
select c.* from [PIM Catalogue ML] c
where c.[PIM Catalogue Code] = @CatalogueCode and c.[PIM Market Code] = @MarketCode and c.[PIM Language Code] = @LanguageCode
  and (@LimitDate is null or ((cast(substr(c.[Active From], 1, 4) as int) <= 1753 or c.[Active From] <= @LimitDate)
    and (cast(substr(c.[Active To], 1, 4) as int) <= 1753 or c.[Active To] >= @LimitDate)))');

INSERT INTO [Procedure] VALUES ('Catalogue Lines Get', '
select l.[PIM Catalogue Code], l.[Group Level], l.[PIM Parent Group Code], l.[PIM Group Code], g.[Group Name], l.[Sort Order],
  (select count(*) from [PIM Product In Group] p
   where p.[PIM Group Code] = l.[PIM Group Code] and p.[PIM Market Code] = @MarketCode) as [Products],
  coalesce(i.[Image ID], zeroblob(16)) as [Image ID], coalesce(i.[Image Instance ID], zeroblob(16)) as [Image Instance ID]
from [PIM Catalogue Line] l
left join [PIM Group ML] g on g.[PIM Group Code] = l.[PIM Group Code] and g.[PIM Market Code] = @MarketCode
  and g.[PIM Language Code] = @LanguageCode
left join [PIM Image Relation] i on i.rowid = (select r.rowid from [PIM Image Relation] r
  where r.[PIM Source] = 3 and r.[PIM Code] = l.[PIM Group Code] and r.[PIM Market Code] = @MarketCode
    and r.[PIM Language Code] = @LanguageCode order by r.[Sort Order] limit 1)
where l.[PIM Catalogue Code] = @CatalogueCode
  and (@LimitDate is null or ((cast(substr(g.[Active From], 1, 4) as int) <= 1753 or g.[Active From] <= @LimitDate)
    and (cast(substr(g.[Active To], 1, 4) as int) <= 1753 or g.[Active To] >= @LimitDate)))
order by l.[Group Level], l.[Sort Order]');

INSERT INTO [Procedure] VALUES ('Catalogue Group Content Get', '
select p.[PIM Product Code], m.[Product Name], g.[Sort Order],
  (select count(*) from [PIM Product] v where v.[PIM Master Code] = p.[PIM Product Code]) as [Variants],
  p.[PIM Master Code], p.[PIM Manufacturer Code], p.[EAN] as [Ean]
from [PIM Product In Group] g
join [PIM Product] p on p.[PIM Product Code] = g.[PIM Product Code]
join [PIM Product ML] m on m.[PIM Product Code] = p.[PIM Product Code] and m.[PIM Market Code] = @MarketCode
  and m.[PIM Language Code] = @LanguageCode
where g.[PIM Group Code] = @GroupCode and g.[PIM Market Code] = @MarketCode
  and (@LimitDate is null or ((cast(substr(m.[Active From], 1, 4) as int) <= 1753 or m.[Active From] <= @LimitDate)
    and (cast(substr(m.[Active To], 1, 4) as int) <= 1753 or m.[Active To] >= @LimitDate)))
order by g.[Sort Order]');

INSERT INTO [Procedure] VALUES ('ProductInfo Get', '
select p.[PIM Product Code], p.[PIM Master Code], p.[PIM Manufacturer Code], m.[Product Name], m.[Description],
  m.[Long Description], m.[Description Web], m.[Long Description Web], m.[Comment], m.[Active From], m.[Active To],
  m.[Substituted By], m.[Last Updated], m.[Last Updated By]
from [PIM Product] p
join [PIM Product ML] m on m.[PIM Product Code] = p.[PIM Product Code] and m.[PIM Market Code] = @MarketCode
  and m.[PIM Language Code] = @LanguageCode
where p.[PIM Product Code] = @ProductCode
  and (@LimitDate is null or ((cast(substr(m.[Active From], 1, 4) as int) <= 1753 or m.[Active From] <= @LimitDate)
    and (cast(substr(m.[Active To], 1, 4) as int) <= 1753 or m.[Active To] >= @LimitDate)))');

INSERT INTO [Procedure] VALUES ('AttributeNameValue Get', '
with own as (select * from [PIM Attribute On Product]
    where [PIM Product Code] = @ProductCode and [PIM Market Code] = @MarketCode and [PIM Language Code] = @LanguageCode),
  master as (select * from [PIM Attribute On Product]
    where [PIM Product Code] = (select [PIM Master Code] from [PIM Product] where [PIM Product Code] = @ProductCode)
      and [PIM Market Code] = @MarketCode and [PIM Language Code] = @LanguageCode
      and [PIM Attribute Code] not in (select [PIM Attribute Code] from own)),
  v as (select 0 as [Is From Master], * from own union all select 1, * from master)
select v.[Is From Master], a.[PIM Attribute Group Code], gm.[Attribute Group Name],
  gm.[Sort Order] as [Attribute Group Sort Order], a.[PIM Attribute Code], am.[Attribute Name], am.[Description],
  a.[Measure], am.[Sort Order] as [Attribute Sort Order], v.[Attribute Value]
from v
join [PIM Attribute] a on a.[PIM Attribute Code] = v.[PIM Attribute Code]
join [PIM Attribute ML] am on am.[PIM Attribute Code] = a.[PIM Attribute Code] and am.[PIM Language Code] = @LanguageCode
join [PIM Attribute Group ML] gm on gm.[PIM Attribute Group Code] = a.[PIM Attribute Group Code]
  and gm.[PIM Language Code] = @LanguageCode
order by gm.[Sort Order], am.[Sort Order]');

INSERT INTO [Procedure] VALUES ('ProductImages Get', '
select * from [PIM Image Relation]
where [PIM Source] = 2 and [PIM Code] = @ProductCode and [PIM Market Code] = @MarketCode and [PIM Language Code] = @LanguageCode
order by [Sort Order]');

INSERT INTO [Procedure] VALUES ('ProductVariants Get', '
select p.[PIM Product Code], m.[Product Name], m.[Description], m.[Long Description], m.[Description Web],
  m.[Long Description Web], a.[PIM Attribute Group Code], a.[PIM Attribute Code], am.[Attribute Name], a.[Measure],
  am.[Sort Order], v.[Attribute Value]
from [PIM Product] p
join [PIM Product ML] m on m.[PIM Product Code] = p.[PIM Product Code] and m.[PIM Market Code] = @MarketCode
  and m.[PIM Language Code] = @LanguageCode
join [PIM Attribute On Product] v on v.[PIM Product Code] = p.[PIM Product Code] and v.[PIM Market Code] = @MarketCode
  and v.[PIM Language Code] = @LanguageCode
join [PIM Attribute] a on a.[PIM Attribute Code] = v.[PIM Attribute Code]
join [PIM Attribute ML] am on am.[PIM Attribute Code] = a.[PIM Attribute Code] and am.[PIM Language Code] = @LanguageCode
where p.[PIM Master Code] = @ProductCode
  and (@LimitDate is null or ((cast(substr(m.[Active From], 1, 4) as int) <= 1753 or m.[Active From] <= @LimitDate)
    and (cast(substr(m.[Active To], 1, 4) as int) <= 1753 or m.[Active To] >= @LimitDate)))
order by p.[PIM Product Code], am.[Sort Order]');
