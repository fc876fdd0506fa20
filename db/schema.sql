-- Calratec back end: SQL Server schema of the tables the DAOs and controllers read and write.
CREATE TABLE [dbo].[Users] (
	[Id] nvarchar(50) NOT NULL,
	[Code] nvarchar(50) NULL,
	[CodeExt] nvarchar(100) NULL,
	[Password] nvarchar(100) NULL,
	[Salt] nvarchar(100) NULL,
	[Openid] nvarchar(100) NULL,
	[Unionid] nvarchar(100) NULL,
	[Payid] nvarchar(100) NULL,
	[Wbid] nvarchar(100) NULL,
	[Mpid] nvarchar(100) NULL,
	[Qqid] nvarchar(100) NULL,
	[Tel] nvarchar(50) NULL,
	[Types] int NULL,
	[Groups] int NULL,
	[Status] int NULL,
	[Level] int NULL,
	[Introducer] nvarchar(50) NULL,
	[LoginTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateName] nvarchar(100) NULL,
	[CreateTime] datetime NULL,
	[Email] nvarchar(100) NULL,
	[Gender] nvarchar(50) NULL,
	[Birthday] datetime NULL,
	[RealName] nvarchar(100) NULL,
	[PayPassword] nvarchar(100) NULL,
	[IsShow] bit NULL,
	[NickName] nvarchar(100) NULL,
	[AvatarUrl] nvarchar(500) NULL,
	[Content] nvarchar(max) NULL,
	[Language] nvarchar(50) NULL,
	[Province] nvarchar(50) NULL,
	[City] nvarchar(50) NULL,
	[Country] nvarchar(50) NULL,
	[Area] nvarchar(50) NULL,
	[Street] nvarchar(100) NULL,
	[Address] nvarchar(200) NULL,
	[AddressDetail] nvarchar(200) NULL,
	[LoginIp] nvarchar(50) NULL,
	[Platform] nvarchar(50) NULL,
	[MobileParams] nvarchar(200) NULL,
	[IdentityCode] nvarchar(50) NULL,
	[BankCard] nvarchar(50) NULL,
	[Ext] nvarchar(max) NULL,
	[ExtTag] nvarchar(200) NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[Longitude] decimal(18,6) NULL,
	[Latitude] decimal(18,6) NULL,
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_Users] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Account] (
	[Id] nvarchar(50) NOT NULL,
	[Password] nvarchar(100) NULL,
	[RealName] nvarchar(100) NULL,
	[NameEnglish] nvarchar(100) NULL,
	[Salt] nvarchar(100) NULL,
	[Status] int NULL,
	[RoleId] int NULL,
	[RoleIds] nvarchar(500) NULL,
	[Gender] nvarchar(50) NULL,
	[Birthday] datetime NULL,
	[ServerTel] nvarchar(50) NULL,
	[Tel] nvarchar(50) NULL,
	[Email] nvarchar(100) NULL,
	[Remark] nvarchar(500) NULL,
	[LoginTime] datetime NULL,
	[CreateName] nvarchar(100) NULL,
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[Tag] nvarchar(200) NULL,
	[Ext] nvarchar(max) NULL,
	[Language] nvarchar(50) NULL,
	[IsShow] bit NULL,
	[MediaUrl] nvarchar(500) NULL,
	[MediaImage] nvarchar(500) NULL,
	[Imgurl] nvarchar(max) NULL,
	[Image] nvarchar(500) NULL,
	[OpenPrice] bit NULL,
	[Title] nvarchar(200) NULL,
	[Contact] nvarchar(100) NULL,
	[Address] nvarchar(200) NULL,
	[Addressx] nvarchar(200) NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[ProductNum] int NULL,
	[CaseNum] int NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[ExtTag] nvarchar(200) NULL,
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_Account] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Role] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Name] nvarchar(100) NULL,
	[NameEnglish] nvarchar(100) NULL,
	[Description] nvarchar(500) NULL,
	[Level] int NULL,
	[ParentId] int NULL,
	[ParentName] nvarchar(100) NULL,
	[IsShow] bit NULL,
	[Status] int NULL,
	[Orders] int NULL DEFAULT (0),
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateName] nvarchar(100) NULL,
	CONSTRAINT [PK_Role] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Menu] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Name] nvarchar(100) NULL,
	[NameEnglish] nvarchar(100) NULL,
	[PinYin] nvarchar(100) NULL,
	[ParentId] int NULL,
	[ParentName] nvarchar(100) NULL,
	[Orders] int NULL,
	[IsShow] bit NULL,
	[Urls] nvarchar(500) NULL,
	[IsTemplate] bit NULL,
	[Params] nvarchar(max) NULL,
	[Icon] nvarchar(200) NULL,
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[Status] int NULL,
	[Button] nvarchar(500) NULL,
	[IsColumns] bit NULL,
	CONSTRAINT [PK_Menu] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Power] (
	[Id] nvarchar(50) NOT NULL,
	[MenuId] int NULL,
	[RoleId] int NULL,
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[Button] nvarchar(500) NULL,
	CONSTRAINT [PK_Power] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Operate] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[MenuId] int NULL,
	[RoleId] int NULL DEFAULT (0),
	[PowerId] nvarchar(50) NULL,
	[ButtonId] nvarchar(500) NULL,
	[Button] nvarchar(500) NULL,
	CONSTRAINT [PK_Operate] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Orders] (
	[Id] nvarchar(50) NOT NULL,
	[Code] nvarchar(50) NULL,
	[CodeExt] nvarchar(100) NULL,
	[Groups] int NULL,
	[Types] int NULL,
	[Status] int NULL,
	[CreateTime] datetime NULL,
	[RecName] nvarchar(100) NULL,
	[RecTel] nvarchar(50) NULL,
	[RecZip] nvarchar(100) NULL,
	[RecProvince] nvarchar(50) NULL,
	[RecCity] nvarchar(50) NULL,
	[RecArea] nvarchar(50) NULL,
	[RecStreet] nvarchar(100) NULL,
	[RecAddress] nvarchar(200) NULL,
	[RecAddressx] nvarchar(200) NULL,
	[RecTimes] datetime NULL,
	[RecNum] int NULL,
	[RecTimee] datetime NULL,
	[RecExt] nvarchar(max) NULL,
	[WayTime] datetime NULL,
	[WayName] nvarchar(100) NULL,
	[WayCode] nvarchar(100) NULL,
	[WayCost] decimal(18,2) NULL,
	[PayTime] datetime NULL,
	[PayCode] nvarchar(100) NULL,
	[PayName] nvarchar(100) NULL,
	[PayNo] nvarchar(100) NULL,
	[CostPrice] decimal(18,2) NULL,
	[TolCost] decimal(18,2) NULL,
	[CouponId] nvarchar(50) NULL,
	[CouponCost] decimal(18,2) NULL,
	[CouponTitle] nvarchar(200) NULL,
	[Score] int NULL,
	[ScoreCost] decimal(18,2) NULL,
	[Discount] decimal(18,2) NULL,
	[Brief] nvarchar(500) NULL,
	[Title] nvarchar(200) NULL,
	[FinishTime] datetime NULL,
	[CancelTime] datetime NULL,
	[InvoiceId] nvarchar(50) NULL,
	[Invoice] nvarchar(max) NULL,
	[AfterStatus] int NULL,
	[AfterTime] datetime NULL,
	[AfterDate] datetime NULL,
	[AfterMessage] nvarchar(500) NULL,
	[AfterRemarks] nvarchar(500) NULL,
	[AfterRefund] decimal(18,2) NULL,
	[Remarks] nvarchar(max) NULL,
	[Platform] nvarchar(100) NULL,
	[ImgurlArray] nvarchar(max) NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[Ext] nvarchar(max) NULL,
	[NickName] nvarchar(100) NULL,
	[AvatarUrl] nvarchar(500) NULL,
	[UserId] nvarchar(50) NULL,
	[Counts] int NULL,
	[UnionId] nvarchar(50) NULL,
	[CreateName] nvarchar(100) NULL,
	[CreateId] nvarchar(50) NULL,
	[Orders] int NULL DEFAULT (0),
	[IsShow] bit NULL DEFAULT (1),
	CONSTRAINT [PK_Orders] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[OrderItem] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[OrderId] nvarchar(50) NULL,
	[SpuId] nvarchar(50) NULL,
	[SkuId] nvarchar(50) NULL,
	[Price] decimal(18,2) NULL,
	[Quantity] int NULL,
	[Imgurl] nvarchar(max) NULL,
	[Title] nvarchar(200) NULL,
	[AfterStatus] int NULL,
	[AfterTime] datetime NULL,
	[AfterRemarks] nvarchar(500) NULL,
	[AfterRefund] decimal(18,2) NULL,
	[AfterQuantity] int NULL,
	[CreateTime] datetime NULL,
	[Status] int NULL,
	[Groups] int NULL,
	[Types] int NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[Ext] nvarchar(max) NULL,
	[EndTime] datetime NULL,
	[IsShow] bit NULL DEFAULT (1),
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_OrderItem] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[OrderNode] (
	[Id] nvarchar(50) NOT NULL,
	[OrderId] nvarchar(50) NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[Ext] nvarchar(max) NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[Types] int NULL,
	[Groups] int NULL,
	[Status] int NULL,
	[Content] nvarchar(max) NULL,
	[Imgurls] nvarchar(max) NULL,
	[Title] nvarchar(200) NULL,
	[SubTitle] nvarchar(500) NULL,
	[Orders] int NULL DEFAULT (0),
	[IsShow] bit NULL DEFAULT (1),
	CONSTRAINT [PK_OrderNode] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[OrderAddress] (
	[Id] nvarchar(50) NOT NULL,
	[Country] nvarchar(50) NULL,
	[Province] nvarchar(50) NULL,
	[City] nvarchar(50) NULL,
	[Area] nvarchar(50) NULL,
	[Street] nvarchar(100) NULL,
	[AddressExt] nvarchar(200) NULL,
	[Address] nvarchar(200) NULL,
	[AddressDetail] nvarchar(200) NULL,
	[Name] nvarchar(100) NULL,
	[Status] int NULL,
	[Tel] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[SkuId] nvarchar(50) NULL,
	[No] int NULL,
	[OrderId] nvarchar(50) NULL,
	[Birthday] datetime NULL,
	[UserId] nvarchar(50) NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[Title] nvarchar(200) NULL,
	[IsLock] bit NULL,
	[Remarks] nvarchar(max) NULL,
	[Nos] int NULL,
	[Length] int NULL,
	[SpuId] nvarchar(50) NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[Titles] nvarchar(200) NULL,
	[IsShow] bit NULL DEFAULT (1),
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_OrderAddress] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[ProductSpu] (
	[Id] nvarchar(50) NOT NULL,
	[MediaUrl] nvarchar(500) NULL,
	[MediaImage] nvarchar(500) NULL,
	[ClassId] nvarchar(50) NULL,
	[ClassIds] nvarchar(200) NULL,
	[ClassMore] nvarchar(200) NULL,
	[ClassExt] nvarchar(200) NULL,
	[Types] int NULL,
	[Groups] int NULL,
	[Orders] int NULL,
	[Status] int NULL,
	[Title] nvarchar(200) NULL,
	[SubTitle] nvarchar(500) NULL,
	[Tag] nvarchar(200) NULL,
	[CodeExt] nvarchar(100) NULL,
	[Code] nvarchar(100) NULL,
	[Recommend] nvarchar(500) NULL,
	[IsShow] bit NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[Tags] nvarchar(500) NULL,
	[Dict] nvarchar(max) NULL,
	[Attr] nvarchar(max) NULL,
	[AttrParams] nvarchar(max) NULL,
	[Params] nvarchar(max) NULL,
	[Brief] nvarchar(max) NULL,
	[ImgurlArray] nvarchar(max) NULL,
	[Imgurl] nvarchar(max) NULL,
	[Imgurls] nvarchar(max) NULL,
	[FileName] nvarchar(200) NULL,
	[FileUrl] nvarchar(500) NULL,
	[Content] nvarchar(max) NULL,
	[HitsTrue] int NULL,
	[Hits] int NULL,
	[Ext] nvarchar(max) NULL,
	[HashExt] nvarchar(200) NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[CreateName] nvarchar(100) NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[Price] decimal(18,2) NULL,
	[PriceSelling] decimal(18,2) NULL,
	[PriceMembershi] decimal(18,2) NULL,
	[PriceBuying] decimal(18,2) NULL,
	[PriceTrade] decimal(18,2) NULL,
	[PriceImport] decimal(18,2) NULL,
	[PriceSpecial] decimal(18,2) NULL,
	[PriceExt] decimal(18,2) NULL,
	[PriceExts] decimal(18,2) NULL,
	[Limit] int NULL,
	[Unit] nvarchar(50) NULL,
	[UnitGroup] nvarchar(200) NULL,
	[UnitExt] nvarchar(200) NULL,
	[Brand] nvarchar(100) NULL,
	[Make] nvarchar(100) NULL,
	[Model] nvarchar(100) NULL,
	[Specs] nvarchar(200) NULL,
	[PriceMin] decimal(18,2) NULL,
	[PriceMax] decimal(18,2) NULL,
	CONSTRAINT [PK_ProductSpu] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[ProductSku] (
	[Id] nvarchar(50) NOT NULL,
	[SpuId] nvarchar(50) NULL,
	[Titles] nvarchar(200) NULL,
	[Title] nvarchar(200) NULL,
	[Imgurl] nvarchar(max) NULL,
	[Imgurls] nvarchar(max) NULL,
	[Param] nvarchar(max) NULL,
	[ParamName] nvarchar(max) NULL,
	[AttrPara] nvarchar(max) NULL,
	[AttrName] nvarchar(200) NULL,
	[AttrEnglish] nvarchar(200) NULL,
	[Hits] int NULL,
	[CreateTime] datetime NULL,
	[Price] decimal(18,2) NULL,
	[PriceSelling] decimal(18,2) NULL,
	[PriceMembershi] decimal(18,2) NULL,
	[PriceBuying] decimal(18,2) NULL,
	[PriceTrade] decimal(18,2) NULL,
	[PriceImport] decimal(18,2) NULL,
	[PriceSpecial] decimal(18,2) NULL,
	[PriceExt] decimal(18,2) NULL,
	[Limit] int NULL,
	[Unit] nvarchar(50) NULL,
	[UnitGroup] nvarchar(200) NULL,
	[UnitExt] nvarchar(200) NULL,
	[CodeExt] nvarchar(100) NULL,
	[Codes] nvarchar(500) NULL,
	[Code] nvarchar(100) NULL,
	[Multiple] decimal(18,2) NULL,
	[CreateId] nvarchar(50) NULL,
	[IsShow] bit NULL,
	[Stock] int NULL,
	[IsDelete] bit NULL,
	[No] int NULL DEFAULT (0),
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_ProductSku] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[ProductMultiple] (
	[Id] nvarchar(50) NOT NULL,
	[SpuId] nvarchar(50) NULL,
	[AccountId] nvarchar(50) NULL,
	[Multiple] decimal(18,2) NULL,
	[IsShow] bit NULL,
	[Orders] int NULL,
	[Recommend] nvarchar(500) NULL,
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	CONSTRAINT [PK_ProductMultiple] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Classify] (
	[Id] nvarchar(50) NOT NULL,
	[Title] nvarchar(200) NULL,
	[SubTitle] nvarchar(500) NULL,
	[Orders] int NULL,
	[Urls] nvarchar(500) NULL,
	[Groups] int NULL,
	[Types] int NULL,
	[ParentId] nvarchar(50) NULL,
	[ParentName] nvarchar(200) NULL,
	[ParentIds] nvarchar(500) NULL,
	[IsShow] bit NULL,
	[Status] int NULL,
	[Tag] nvarchar(200) NULL,
	[Brief] nvarchar(max) NULL,
	[Imgurl] nvarchar(max) NULL,
	[CreateName] nvarchar(100) NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[Ext] nvarchar(max) NULL,
	CONSTRAINT [PK_Classify] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Comment] (
	[Id] nvarchar(50) NOT NULL,
	[UnionId] nvarchar(50) NULL,
	[Groups] int NULL,
	[Types] int NULL,
	[Status] int NULL,
	[TableName] nvarchar(200) NULL,
	[CommentType] nvarchar(100) NULL,
	[ParentId] nvarchar(50) NULL,
	[Title] nvarchar(200) NULL,
	[Imgurl] nvarchar(max) NULL,
	[UserId] nvarchar(50) NULL,
	[NickName] nvarchar(100) NULL,
	[AvatarUrl] nvarchar(500) NULL,
	[Tags] nvarchar(200) NULL,
	[RoomType] nvarchar(100) NULL,
	[Tel] nvarchar(50) NULL,
	[Email] nvarchar(100) NULL,
	[Address] nvarchar(200) NULL,
	[Ip] nvarchar(50) NULL,
	[Content] nvarchar(max) NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[Ext] decimal(18,2) NULL,
	[ExtFlag] decimal(18,2) NULL,
	[ExtMore] decimal(18,2) NULL,
	[Urls] nvarchar(500) NULL,
	[IsShow] bit NULL DEFAULT (1),
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_Comment] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Coupon] (
	[Id] nvarchar(50) NOT NULL,
	[Title] nvarchar(200) NULL,
	[SubTitle] nvarchar(500) NULL,
	[Brief] nvarchar(max) NULL,
	[Types] int NULL,
	[Groups] int NULL,
	[Status] int NULL,
	[PriceLimit] int NULL,
	[CouponVal] int NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[IsShow] bit NULL,
	[DeductionWay] int NULL,
	[UpperLimit] int NULL,
	[Percentage] int NULL,
	[UseWay] int NULL,
	[CouponNum] int NULL,
	[UseTime] datetime NULL,
	[CloseTime] datetime NULL,
	[ProductClass] nvarchar(500) NULL,
	[ProductType] nvarchar(500) NULL,
	[ProductIds] nvarchar(max) NULL,
	[Ext] nvarchar(max) NULL,
	[HashExt] nvarchar(200) NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[TimeLimit] bit NULL,
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_Coupon] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[UserCoupon] (
	[Id] nvarchar(50) NOT NULL,
	[UserId] nvarchar(50) NULL,
	[CouponId] nvarchar(50) NULL,
	[IsUse] bit NULL,
	[OnDate] datetime NULL,
	[OffDate] datetime NULL,
	[UseDate] datetime NULL,
	[CreateTime] datetime NULL,
	[Status] int NULL,
	[Ext] nvarchar(max) NULL,
	[HashExt] nvarchar(200) NULL,
	[IsShow] bit NULL DEFAULT (1),
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_UserCoupon] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[UserAddress] (
	[Id] nvarchar(50) NOT NULL,
	[UserId] nvarchar(50) NULL,
	[Country] nvarchar(50) NULL,
	[Province] nvarchar(50) NULL,
	[City] nvarchar(50) NULL,
	[Area] nvarchar(50) NULL,
	[Street] nvarchar(100) NULL,
	[AddressExt] nvarchar(200) NULL,
	[Address] nvarchar(200) NULL,
	[AddressDetail] nvarchar(200) NULL,
	[Name] nvarchar(100) NULL,
	[ZipCode] nvarchar(50) NULL,
	[Status] int NULL,
	[Tel] nvarchar(50) NULL,
	[ProvinceCode] nvarchar(50) NULL,
	[CityCode] nvarchar(50) NULL,
	[AreaCode] nvarchar(50) NULL,
	[StreetCode] nvarchar(50) NULL,
	[Longitude] decimal(18,6) NULL,
	[Latitude] decimal(18,6) NULL,
	[CreateTime] datetime NULL,
	[Orders] int NULL DEFAULT (0),
	[IsShow] bit NULL DEFAULT (1),
	CONSTRAINT [PK_UserAddress] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[UserInvoice] (
	[Id] nvarchar(50) NOT NULL,
	[Types] int NULL,
	[CompanyName] nvarchar(200) NULL,
	[CompanyCode] nvarchar(100) NULL,
	[CompanyAddress] nvarchar(200) NULL,
	[CompanyTel] nvarchar(50) NULL,
	[Bank] nvarchar(200) NULL,
	[Account] nvarchar(100) NULL,
	[Name] nvarchar(100) NULL,
	[Tel] nvarchar(50) NULL,
	[Address] nvarchar(200) NULL,
	[Addressx] nvarchar(200) NULL,
	[Province] nvarchar(50) NULL,
	[City] nvarchar(50) NULL,
	[Area] nvarchar(50) NULL,
	[Street] nvarchar(100) NULL,
	[Status] int NULL,
	[ExtTag] nvarchar(200) NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[UserId] nvarchar(50) NULL,
	[Orders] int NULL DEFAULT (0),
	[CreateTime] datetime NULL,
	[IsShow] bit NULL DEFAULT (1),
	CONSTRAINT [PK_UserInvoice] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[UserLike] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[UserId] nvarchar(50) NULL,
	[TableName] nvarchar(100) NULL,
	[TagName] nvarchar(200) NULL,
	[TagId] nvarchar(50) NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[Status] int NULL,
	[Groups] int NULL,
	[Types] int NULL,
	[Pages] nvarchar(200) NULL,
	[Urls] nvarchar(500) NULL,
	[Imgurl] nvarchar(max) NULL,
	[NickName] nvarchar(100) NULL,
	[AvatarUrl] nvarchar(500) NULL,
	[Title] nvarchar(200) NULL,
	[SubTitle] nvarchar(500) NULL,
	[PostTime] datetime NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[Ext] nvarchar(max) NULL,
	[IsShow] bit NULL DEFAULT (1),
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_UserLike] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Recharge] (
	[Id] nvarchar(50) NOT NULL,
	[PayName] nvarchar(100) NULL,
	[PayNo] nvarchar(100) NULL,
	[PayCode] nvarchar(100) NULL,
	[PayTime] datetime NULL,
	[CreateTime] datetime NULL,
	[CreateName] nvarchar(100) NULL,
	[CreateId] nvarchar(50) NULL,
	[UnionId] nvarchar(50) NULL,
	[Title] nvarchar(200) NULL,
	[SubTitle] nvarchar(500) NULL,
	[Status] int NULL,
	[Types] int NULL,
	[Groups] int NULL,
	[Tag] nvarchar(200) NULL,
	[Ext] nvarchar(max) NULL,
	[Price] decimal(18,2) NULL,
	[Prices] decimal(18,2) NULL,
	[UserId] nvarchar(50) NULL,
	[ArticleId] nvarchar(50) NULL,
	[IsShow] bit NULL DEFAULT (1),
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_Recharge] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Balance] (
	[Id] nvarchar(50) NOT NULL,
	[PayName] nvarchar(100) NULL,
	[PayNo] nvarchar(100) NULL,
	[PayCode] nvarchar(100) NULL,
	[PayTime] datetime NULL,
	[CreateTime] datetime NULL,
	[CreateName] nvarchar(100) NULL,
	[CreateId] nvarchar(50) NULL,
	[UnionId] nvarchar(50) NULL,
	[Title] nvarchar(200) NULL,
	[SubTitle] nvarchar(500) NULL,
	[Status] int NULL,
	[Types] int NULL,
	[Groups] int NULL,
	[Tag] nvarchar(200) NULL,
	[Ext] nvarchar(max) NULL,
	[Price] decimal(18,2) NULL,
	[Prices] decimal(18,2) NULL,
	[UserId] nvarchar(50) NULL,
	[ArticleId] nvarchar(50) NULL,
	[IsShow] bit NULL DEFAULT (1),
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_Balance] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[LoginLog] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[CreateId] nvarchar(50) NULL,
	[LoginIp] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[IpAddress] nvarchar(200) NULL,
	[OsInfo] nvarchar(200) NULL,
	[LoginType] nvarchar(100) NULL,
	[Ext] nvarchar(max) NULL,
	[Remarks] nvarchar(max) NULL,
	[LoginGroup] int NULL DEFAULT (0),
	[Browser] nvarchar(200) NULL,
	[Platform] nvarchar(50) NULL,
	[IsShow] bit NULL DEFAULT (1),
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_LoginLog] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Region] (
	[ID] int IDENTITY(1,1) NOT NULL,
	[Title] nvarchar(100) NULL,
	[Code] nvarchar(50) NULL,
	[ParentCode] nvarchar(50) NULL,
	[Level] int NULL,
	[Ext] nvarchar(max) NULL,
	[Exts] nvarchar(max) NULL,
	CONSTRAINT [PK_Region] PRIMARY KEY ([ID])
)
GO
CREATE TABLE [dbo].[Template] (
	[Id] nvarchar(50) NOT NULL,
	[Name] nvarchar(100) NULL,
	[NameEnglish] nvarchar(100) NULL,
	[MenuName] nvarchar(200) NULL,
	[TableName] nvarchar(100) NULL,
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[RoleId] int NULL,
	[State] int NULL,
	[IsShow] bit NULL DEFAULT (1),
	[Orders] int NULL DEFAULT (0),
	CONSTRAINT [PK_Template] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[TemplateColumn] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[TemplateId] nvarchar(50) NULL,
	[Props] nvarchar(100) NULL,
	[ColumnName] nvarchar(100) NULL,
	[AsName] nvarchar(100) NULL,
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[ColumnType] nvarchar(50) NULL,
	[Required] bit NULL,
	[Orders] int NULL DEFAULT (0),
	[IsShow] bit NULL DEFAULT (1),
	CONSTRAINT [PK_TemplateColumn] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[TemplateArea] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[TemplateId] nvarchar(50) NULL,
	[HeightPer] decimal(18,2) NULL,
	[LeftPer] decimal(18,2) NULL,
	[TopPer] decimal(18,2) NULL,
	[WidthPer] decimal(18,2) NULL,
	[Extra] nvarchar(max) NULL,
	[Name] nvarchar(100) NULL,
	[Urls] nvarchar(500) NULL,
	CONSTRAINT [PK_TemplateArea] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Columns] (
	[Id] nvarchar(50) NOT NULL,
	[Name] nvarchar(100) NULL,
	[NameEnglish] nvarchar(100) NULL,
	[Orders] int NULL,
	[Status] int NULL,
	[IsShow] bit NULL,
	[MenuName] nvarchar(200) NULL,
	[TableName] nvarchar(100) NULL,
	[IsFixed] bit NULL,
	[Width] int NULL,
	[Props] nvarchar(100) NULL,
	[IsOrders] bit NULL,
	[IsTranslate] bit NULL,
	[IsColor] bit NULL,
	[StatusExt] nvarchar(500) NULL,
	[StatusType] nvarchar(100) NULL,
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[Required] bit NULL,
	[DataType] nvarchar(50) NULL,
	[IsBoolean] bit NULL,
	[RoleId] int NULL,
	CONSTRAINT [PK_Columns] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[ColumnsAccount] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[Orders] int NULL,
	[ConfigId] int NULL DEFAULT (0),
	[IsFixed] bit NULL,
	[IsShow] bit NULL DEFAULT (1),
	[ColumnsId] nvarchar(50) NULL,
	[TableName] nvarchar(100) NULL,
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[RoleId] int NULL DEFAULT (0),
	[MenuName] nvarchar(200) NULL,
	[Props] nvarchar(100) NULL,
	[IsOrders] bit NULL DEFAULT (0),
	[Width] int NULL DEFAULT (0),
	CONSTRAINT [PK_ColumnsAccount] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[ColumnsConfig] (
	[Id] int IDENTITY(1,1) NOT NULL,
	[ColumnsId] nvarchar(50) NULL,
	[Orders] int NULL,
	[IsFixed] bit NULL,
	[Visible] bit NULL DEFAULT (1),
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[TableName] nvarchar(100) NULL,
	[RoleId] int NULL,
	[MenuName] nvarchar(200) NULL,
	[Props] nvarchar(100) NULL,
	[IsOrders] bit NULL DEFAULT (0),
	[Width] int NULL DEFAULT (0),
	[IsShow] bit NULL DEFAULT (1),
	CONSTRAINT [PK_ColumnsConfig] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Adinfo] (
	[Id] nvarchar(50) NOT NULL,
	[Title] nvarchar(200) NULL,
	[SubTitle] nvarchar(500) NULL,
	[Urls] nvarchar(500) NULL,
	[Orders] int NULL,
	[Imgurl] nvarchar(max) NULL,
	[IsShow] bit NULL,
	[Position] nvarchar(100) NULL,
	[Linktype] nvarchar(100) NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[Ext] nvarchar(max) NULL,
	[CreateName] nvarchar(100) NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[Types] int NULL,
	[Groups] int NULL,
	[Status] int NULL,
	CONSTRAINT [PK_Adinfo] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[Article] (
	[Id] nvarchar(50) NOT NULL,
	[MediaUrl] nvarchar(500) NULL,
	[MediaImage] nvarchar(500) NULL,
	[ClassId] nvarchar(50) NULL,
	[ClassIds] nvarchar(200) NULL,
	[Types] int NULL,
	[Groups] int NULL,
	[Status] int NULL,
	[Orders] int NULL,
	[Title] nvarchar(200) NULL,
	[SubTitle] nvarchar(500) NULL,
	[Urls] nvarchar(500) NULL,
	[Tag] nvarchar(200) NULL,
	[Code] nvarchar(100) NULL,
	[Recommend] nvarchar(500) NULL,
	[IsShow] bit NULL,
	[PostTime] datetime NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[PostName] nvarchar(100) NULL,
	[Dict] nvarchar(max) NULL,
	[Params] nvarchar(max) NULL,
	[Price] decimal(18,2) NULL,
	[Source] int NULL,
	[Brief] nvarchar(max) NULL,
	[Imgurl] nvarchar(max) NULL,
	[Imgurls] nvarchar(max) NULL,
	[ImgurlArray] nvarchar(max) NULL,
	[FileName] nvarchar(200) NULL,
	[Tel] nvarchar(50) NULL,
	[FileUrl] nvarchar(500) NULL,
	[Content] nvarchar(max) NULL,
	[Hits] int NULL,
	[HitsTrue] int NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[CreateName] nvarchar(100) NULL,
	[Ext] nvarchar(max) NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[Addressx] nvarchar(200) NULL,
	[Address] nvarchar(200) NULL,
	[Province] nvarchar(50) NULL,
	[City] nvarchar(50) NULL,
	[Area] nvarchar(50) NULL,
	[Street] nvarchar(100) NULL,
	[Longitude] decimal(18,6) NULL,
	[Latitude] decimal(18,6) NULL,
	CONSTRAINT [PK_Article] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[ArticleItem] (
	[Id] nvarchar(50) NOT NULL,
	[ArticleId] nvarchar(50) NULL,
	[MediaUrl] nvarchar(500) NULL,
	[MediaImage] nvarchar(500) NULL,
	[ClassId] nvarchar(50) NULL,
	[ClassIds] nvarchar(200) NULL,
	[Types] int NULL,
	[Groups] int NULL,
	[Status] int NULL,
	[Orders] int NULL,
	[Title] nvarchar(200) NULL,
	[SubTitle] nvarchar(500) NULL,
	[Urls] nvarchar(500) NULL,
	[Tag] nvarchar(200) NULL,
	[Code] nvarchar(100) NULL,
	[Recommend] nvarchar(500) NULL,
	[IsShow] bit NULL,
	[PostTime] datetime NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[PostName] nvarchar(100) NULL,
	[Dict] nvarchar(max) NULL,
	[Params] nvarchar(max) NULL,
	[Price] decimal(18,2) NULL,
	[Source] int NULL,
	[Brief] nvarchar(max) NULL,
	[Imgurl] nvarchar(max) NULL,
	[Imgurls] nvarchar(max) NULL,
	[ImgurlArray] nvarchar(max) NULL,
	[FileName] nvarchar(200) NULL,
	[Tel] nvarchar(50) NULL,
	[FileUrl] nvarchar(500) NULL,
	[Content] nvarchar(max) NULL,
	[Hits] int NULL,
	[HitsTrue] int NULL,
	[ExtFlag] nvarchar(100) NULL,
	[ExtMore] nvarchar(500) NULL,
	[CreateName] nvarchar(100) NULL,
	[Ext] nvarchar(max) NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[Addressx] nvarchar(200) NULL,
	[Address] nvarchar(200) NULL,
	[Province] nvarchar(50) NULL,
	[City] nvarchar(50) NULL,
	[Area] nvarchar(50) NULL,
	[Street] nvarchar(100) NULL,
	[Longitude] decimal(18,6) NULL,
	[Latitude] decimal(18,6) NULL,
	CONSTRAINT [PK_ArticleItem] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[AccountClassify] (
	[Id] nvarchar(50) NOT NULL,
	[ClassifyId] nvarchar(50) NULL,
	[AccountId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[CreateId] nvarchar(50) NULL,
	[Status] int NULL,
	[Imgurl] nvarchar(max) NULL,
	[Title] nvarchar(200) NULL,
	[Orders] int NULL,
	[IsShow] bit NULL,
	[ParentId] nvarchar(50) NULL,
	CONSTRAINT [PK_AccountClassify] PRIMARY KEY ([Id])
)
GO
CREATE TABLE [dbo].[AccountTemplate] (
	[Id] nvarchar(50) NOT NULL,
	[Name] nvarchar(100) NULL,
	[CreateId] nvarchar(50) NULL,
	[CreateTime] datetime NULL,
	[Imgurl] nvarchar(max) NULL,
	CONSTRAINT [PK_AccountTemplate] PRIMARY KEY ([Id])
)
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账户账号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Code'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账户代码扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'CodeExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'密码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Password'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'密钥', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Salt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'微信用户的openId', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Openid'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'微信用户的unionid', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Unionid'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'微信支付的payid', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Payid'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'微博', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Wbid'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'公众号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Mpid'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'QQId', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Qqid'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'手机号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Tel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账户类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账户所属', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账户状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'等级', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Level'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'介绍人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Introducer'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'登录时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'LoginTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建编辑人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人姓名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'电子邮件', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Email'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'性别 M F', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Gender'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'生日', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Birthday'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'真实姓名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'RealName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'支付密码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'PayPassword'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否允许显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'昵称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'NickName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'头像URL', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'AvatarUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'简介/备注', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Content'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'语言', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Language'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'省', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Province'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'市', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'City'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'国', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Country'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'区', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Area'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'街道', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Street'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Address'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'详细地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'AddressDetail'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'登录IP', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'LoginIp'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'登录平台', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Platform'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'手机端校验Hash密码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'MobileParams'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'身份证', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'IdentityCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'银行卡号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'BankCard'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账户标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'ExtTag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他操作记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'经度', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Longitude'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'纬度', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Latitude'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Users', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'密码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Password'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'真实姓名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'RealName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'英文名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'NameEnglish'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'密钥', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Salt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'角色编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'RoleId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'角色组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'RoleIds'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'性别', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Gender'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'生日', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Birthday'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'客服电话', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'ServerTel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'手机号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Tel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'电子邮件', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Email'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'备注', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Remark'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'登录时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'LoginTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Tag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'语言', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Language'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'视频链接', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'MediaUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'视频封面图片', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'MediaImage'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'形象图片', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Image'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否公开价格', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'OpenPrice'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'联系人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Contact'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Address'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'详细地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Addressx'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'开始时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'StartTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'结束时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'EndTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'产品数量', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'ProductNum'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'案例数量', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'CaseNum'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他操作记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账户标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'ExtTag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Account', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'角色名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'Name'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'英文名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'NameEnglish'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'角色描述', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'Description'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'等级', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'Level'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'父级编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'ParentId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'父级名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'ParentName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Role', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'Name'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'英文名称(唯一)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'NameEnglish'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'拼音', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'PinYin'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'父级编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'ParentId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'父级名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'ParentName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否菜单显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'Urls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否拥有模板', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'IsTemplate'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'自定义参数Json对象', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'Params'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图标', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'Icon'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'按钮权限', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'Button'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否动态列表', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Menu', @level2type=N'COLUMN', @level2name=N'IsColumns'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Power', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'菜单MenuId', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Power', @level2type=N'COLUMN', @level2name=N'MenuId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'角色Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Power', @level2type=N'COLUMN', @level2name=N'RoleId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Power', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Power', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'按钮权限', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Power', @level2type=N'COLUMN', @level2name=N'Button'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Operate', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'菜单Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Operate', @level2type=N'COLUMN', @level2name=N'MenuId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'角色Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Operate', @level2type=N'COLUMN', @level2name=N'RoleId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'权限Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Operate', @level2type=N'COLUMN', @level2name=N'PowerId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'按钮权限', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Operate', @level2type=N'COLUMN', @level2name=N'ButtonId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'按钮权限', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Operate', @level2type=N'COLUMN', @level2name=N'Button'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'订单编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Code'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'发票编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'CodeExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'订单分组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'订单类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货人电话', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecTel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货邮编', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecZip'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货省', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecProvince'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货市', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecCity'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货区', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecArea'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货街道', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecStreet'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecAddress'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货详细地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecAddressx'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'开始时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecTimes'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'评价标记', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecNum'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'结束时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecTimee'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货备注', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'RecExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'配送时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'WayTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'配送方式', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'WayName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'配送单号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'WayCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'运费', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'WayCost'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'支付时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'PayTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'支付编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'PayCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'支付方式', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'PayName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'支付单号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'PayNo'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'实付金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'CostPrice'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'订单总金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'TolCost'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'优惠券Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'CouponId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'优惠金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'CouponCost'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'优惠券名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'CouponTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'积分', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Score'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'积分抵扣金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'ScoreCost'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'折扣', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Discount'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'摘要', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Brief'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'订单名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'完成时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'FinishTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'取消时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'CancelTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'发票Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'InvoiceId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'发票信息', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Invoice'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账变标记', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'AfterStatus'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'售后申请时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'AfterTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'售后处理时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'AfterDate'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'售后回复', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'AfterMessage'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'售后说明', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'AfterRemarks'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'退款金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'AfterRefund'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'备注', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Remarks'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'平台', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Platform'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'多图Json数组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'ImgurlArray'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'付款方式', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'提货方式', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'自定义数值', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'昵称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'NickName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'头像', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'AvatarUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'商户账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'UserId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'数量', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Counts'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'关联Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'UnionId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号ID', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Orders', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'订单', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'OrderId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'产品SPUId', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'SpuId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'产品SKUId', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'SkuId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'Price'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'数量', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'Quantity'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片数量', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'明细的标题 或推荐人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'售后状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'AfterStatus'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'售后时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'AfterTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'售后说明', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'AfterRemarks'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'退款金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'AfterRefund'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'售后数量', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'AfterQuantity'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态 20 :付款 10:未付款', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'相关记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'结束时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'EndTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderItem', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'订单', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'OrderId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'线下支付编号交易号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他扩展标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号ID', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'内容', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'Content'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'附件', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'Imgurls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'操作描述', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'副标题、摘要', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'SubTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'节点排序、优先级', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderNode', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'国', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Country'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'省', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Province'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'市', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'City'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'区', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Area'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'街道', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Street'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'地址补充', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'AddressExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Address'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'详细地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'AddressDetail'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'姓名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Name'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'手机号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Tel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'产品SKUId', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'SkuId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'序号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'No'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'订单', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'OrderId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'生日', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Birthday'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'用户Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'UserId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'开始时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'StartTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'结束时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'EndTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否锁定', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'IsLock'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'备注', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Remarks'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'序号组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Nos'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'时长', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Length'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'产品SPUId', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'SpuId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他操作记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标题2', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Titles'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'OrderAddress', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'视屏链接', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'MediaUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'视屏封面图片', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'MediaImage'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分类编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'ClassId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分类组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'ClassIds'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'多分类', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'ClassMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他分类', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'ClassExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'组合', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'副标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'SubTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Tag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'代码扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'CodeExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'产品编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Code'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'推荐产品', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Recommend'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否前台显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'开始时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'StartTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'结束时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'EndTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型关联(主题 x 产品)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Tags'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'自定义属性', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Dict'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'所有属性', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Attr'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'属性参数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'AttrParams'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'参数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Params'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'简介、摘要', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Brief'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'多图Json数组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'ImgurlArray'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'多图', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Imgurls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'文件名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'FileName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'文件地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'FileUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'详细内容', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Content'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'显示浏览总数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'HitsTrue'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'浏览总数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Hits'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账变唯一标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'HashExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他操作记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号ID', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'零售价(原价)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Price'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'当前销售价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'PriceSelling'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'会员价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'PriceMembershi'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'进货价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'PriceBuying'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'批发价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'PriceTrade'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'进口价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'PriceImport'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'优惠价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'PriceSpecial'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'日结/提成价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'PriceExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他价格 个性', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'PriceExts'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'限购', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Limit'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单位', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Unit'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单位组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'UnitGroup'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单位指定的名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'UnitExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'品牌', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Brand'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'品牌制造商', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Make'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'车型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Model'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'规格', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'Specs'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'最小价格区间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'PriceMin'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'最大价格区间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSpu', @level2type=N'COLUMN', @level2name=N'PriceMax'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'产品规格SPU', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'SpuId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'名称2', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Titles'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'多图数组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Imgurls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'规格Json', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Param'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'规格Json名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'ParamName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'扩展属性Json', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'AttrPara'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'属性名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'AttrName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'属性英文', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'AttrEnglish'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'浏览数量', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Hits'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'销售原价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Price'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'销售价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'PriceSelling'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'会员价', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'PriceMembershi'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'采购价格', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'PriceBuying'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'批发价格', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'PriceTrade'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'进口价格', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'PriceImport'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'优惠价格', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'PriceSpecial'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他价格', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'PriceExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'限购数量', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Limit'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单位', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Unit'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单位组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'UnitGroup'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他字段的名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'UnitExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'代码扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'CodeExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'条形码组多个+隔开', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Codes'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'条形码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Code'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'倍数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Multiple'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人ID', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'库存', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Stock'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否删除', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'IsDelete'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'序号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'No'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductSku', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductMultiple', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'产品SPUId', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductMultiple', @level2type=N'COLUMN', @level2name=N'SpuId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账户Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductMultiple', @level2type=N'COLUMN', @level2name=N'AccountId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'倍数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductMultiple', @level2type=N'COLUMN', @level2name=N'Multiple'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductMultiple', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductMultiple', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'推荐', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductMultiple', @level2type=N'COLUMN', @level2name=N'Recommend'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductMultiple', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'操作人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ProductMultiple', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分类编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'副标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'SubTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'链接地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Urls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'父编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'ParentId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'父级名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'ParentName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'父级编号组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'ParentIds'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Tag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'简介、摘要', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Brief'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他操作记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Classify', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'评价产品Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'UnionId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'产品名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'TableName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'评价类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'CommentType'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'订单Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'ParentId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'用户Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'UserId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'昵称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'NickName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'头像', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'AvatarUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Tags'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'房间类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'RoomType'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'手机号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Tel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'电子邮件', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Email'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'IP所在地', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Address'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'IP地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Ip'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'评价内容', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Content'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'评价人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'评价时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'评分1', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'评分2', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'评分3', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'链接地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Urls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Comment', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'优惠券名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'副标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'SubTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'简介', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'Brief'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'使用门槛金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'PriceLimit'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'优惠金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'CouponVal'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'开始时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'StartTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'结束时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'EndTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'抵扣方式', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'DeductionWay'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'优惠上限', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'UpperLimit'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'折扣百分比', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'Percentage'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'使用方式', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'UseWay'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'发放数量', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'CouponNum'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'使用时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'UseTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'关闭时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'CloseTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'适用产品分类', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'ProductClass'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'适用产品类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'ProductType'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'适用产品Id组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'ProductIds'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'唯一码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'HashExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否限时', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'TimeLimit'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Coupon', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账户Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'UserId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'优惠编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'CouponId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否使用中', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'IsUse'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'有效开始时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'OnDate'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'有效结束时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'OffDate'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'使用时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'UseDate'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'唯一码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'HashExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserCoupon', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'用户Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'UserId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'国', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Country'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'省', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Province'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'市', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'City'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'区', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Area'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'街道', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Street'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'地址补充', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'AddressExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Address'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'详细地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'AddressDetail'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收货人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Name'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'邮编', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'ZipCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否默认地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'手机号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Tel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'省编码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'ProvinceCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'市编码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'CityCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'区编码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'AreaCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'街道编码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'StreetCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'经度', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Longitude'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'纬度', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Latitude'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserAddress', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'发票类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单位名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'CompanyName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'纳税人识别号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'CompanyCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单位地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'CompanyAddress'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单位电话', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'CompanyTel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'开户银行', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Bank'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'银行账号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Account'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收票人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Name'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收票人手机号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Tel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收票地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Address'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'详细地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Addressx'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'省', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Province'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'市', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'City'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'区', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Area'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'街道', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Street'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否默认', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'ExtTag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他操作记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'用户Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'UserId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserInvoice', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'表Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'用户Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'UserId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'表名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'TableName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收藏名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'TagName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收藏对应Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'TagId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收藏人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收藏时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'显示状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'组id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'所在页面', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'Pages'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'超链接', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'Urls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收藏图', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'用户昵称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'NickName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'用户头像', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'AvatarUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'副标题、摘要', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'SubTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收藏时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'PostTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'UserLike', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'交易方式', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'PayName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单据编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'PayNo'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'交易编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'PayCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'交易时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'PayTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建编辑人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'联合服务器', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'UnionId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'充值商品名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'副标题说明', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'SubTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'交易内容', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'Tag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'充值金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'Price'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收款金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'Prices'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'用户Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'UserId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'文章ID', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'ArticleId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Recharge', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'交易方式', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'PayName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'单据编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'PayNo'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'交易编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'PayCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'交易时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'PayTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建编辑人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'关联订单Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'UnionId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'副标题说明', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'SubTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'交易内容', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'Tag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'Price'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'收款金额', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'Prices'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'用户Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'UserId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'文章ID', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'ArticleId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Balance', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'登录账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'登录IP', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'LoginIp'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'登录时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'IP所在地', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'IpAddress'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'操作系统', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'OsInfo'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'登录方式', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'LoginType'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'备注', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'Remarks'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'登录分组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'LoginGroup'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'浏览器', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'Browser'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'登录平台', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'Platform'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'LoginLog', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Region', @level2type=N'COLUMN', @level2name=N'ID'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Region', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'行政区划编码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Region', @level2type=N'COLUMN', @level2name=N'Code'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'上级编码', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Region', @level2type=N'COLUMN', @level2name=N'ParentCode'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'级别', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Region', @level2type=N'COLUMN', @level2name=N'Level'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Region', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展2', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Region', @level2type=N'COLUMN', @level2name=N'Exts'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'模板名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'Name'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'英文名称(唯一)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'NameEnglish'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'菜单地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'MenuName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'数据表名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'TableName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'角色编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'RoleId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'State'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Template', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'模板编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'TemplateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'样式设置', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'Props'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'列名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'ColumnName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'别名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'AsName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'列类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'ColumnType'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否必填', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'Required'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateColumn', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateArea', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'模板编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateArea', @level2type=N'COLUMN', @level2name=N'TemplateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'占比高度', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateArea', @level2type=N'COLUMN', @level2name=N'HeightPer'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'占比左侧', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateArea', @level2type=N'COLUMN', @level2name=N'LeftPer'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'占比顶部', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateArea', @level2type=N'COLUMN', @level2name=N'TopPer'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'占比宽度', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateArea', @level2type=N'COLUMN', @level2name=N'WidthPer'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'扩展字段', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateArea', @level2type=N'COLUMN', @level2name=N'Extra'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'区域名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateArea', @level2type=N'COLUMN', @level2name=N'Name'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图标地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'TemplateArea', @level2type=N'COLUMN', @level2name=N'Urls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'列名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'Name'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'英文名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'NameEnglish'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'菜单名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'MenuName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'模块表名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'TableName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否固定', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'IsFixed'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'列宽', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'Width'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'字段属性', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'Props'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'IsOrders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否翻译', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'IsTranslate'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否颜色标记', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'IsColor'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'StatusExt'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'StatusType'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否必填', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'Required'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'数据类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'DataType'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否布尔值', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'IsBoolean'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'角色Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Columns', @level2type=N'COLUMN', @level2name=N'RoleId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'列配置Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'ConfigId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否固定', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'IsFixed'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否允许显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'权限列Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'ColumnsId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'模块表名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'TableName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'商户角色', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'RoleId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'菜单名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'MenuName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'字段属性', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'Props'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'IsOrders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'列宽', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsAccount', @level2type=N'COLUMN', @level2name=N'Width'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'列Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'ColumnsId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否固定', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'IsFixed'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'Visible'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'模块表名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'TableName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'角色Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'RoleId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'菜单名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'MenuName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'字段属性', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'Props'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'IsOrders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'列宽', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'Width'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示(扩展)', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ColumnsConfig', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'副标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'SubTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'链接地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Urls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'广告位置', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Position'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'链接类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Linktype'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'开始时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'StartTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'结束时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'EndTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他操作记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Adinfo', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'视频链接', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'MediaUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'视频封面图片', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'MediaImage'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分类编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'ClassId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分类组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'ClassIds'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'副标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'SubTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'链接地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Urls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Tag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Code'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'推荐', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Recommend'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'发布时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'PostTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'开始时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'StartTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'结束时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'EndTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'发布人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'PostName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'自定义属性', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Dict'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'参数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Params'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'价格', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Price'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'来源', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Source'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'简介、摘要', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Brief'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'多图', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Imgurls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'多图Json数组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'ImgurlArray'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'文件名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'FileName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'电话', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Tel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'文件地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'FileUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'详细内容', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Content'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'浏览总数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Hits'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'显示浏览总数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'HitsTrue'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他操作记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'详细地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Addressx'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Address'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'省', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Province'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'市', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'City'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'区', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Area'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'街道', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Street'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'经度', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Longitude'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'纬度', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'Article', @level2type=N'COLUMN', @level2name=N'Latitude'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'文章Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'ArticleId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'视频链接', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'MediaUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'视频封面图片', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'MediaImage'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分类编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'ClassId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分类组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'ClassIds'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'类型', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Types'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Groups'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'副标题', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'SubTitle'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'链接地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Urls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'标签', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Tag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Code'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'推荐', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Recommend'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'发布时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'PostTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'开始时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'StartTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'结束时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'EndTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'发布人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'PostName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'自定义属性', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Dict'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'参数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Params'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'价格', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Price'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'来源', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Source'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'简介、摘要', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Brief'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'多图', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Imgurls'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'多图Json数组', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'ImgurlArray'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'文件名', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'FileName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'电话', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Tel'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'文件地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'FileUrl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'详细内容', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Content'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'浏览总数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Hits'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'显示浏览总数', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'HitsTrue'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他标识', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'ExtFlag'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其他操作记录', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'ExtMore'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'CreateName'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'其它扩展', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Ext'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'详细地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Addressx'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Address'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'省', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Province'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'市', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'City'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'区', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Area'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'街道', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Street'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'经度', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Longitude'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'纬度', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'ArticleItem', @level2type=N'COLUMN', @level2name=N'Latitude'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'分类Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'ClassifyId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'账户Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'AccountId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'状态', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'Status'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'Title'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'排序', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'Orders'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'是否显示', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'IsShow'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'父编号', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountClassify', @level2type=N'COLUMN', @level2name=N'ParentId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'主键', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountTemplate', @level2type=N'COLUMN', @level2name=N'Id'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'模板名称', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountTemplate', @level2type=N'COLUMN', @level2name=N'Name'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建人账号Id', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountTemplate', @level2type=N'COLUMN', @level2name=N'CreateId'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'创建时间', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountTemplate', @level2type=N'COLUMN', @level2name=N'CreateTime'
GO
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'图片地址', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'AccountTemplate', @level2type=N'COLUMN', @level2name=N'Imgurl'
GO
