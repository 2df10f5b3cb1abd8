-- RaidTracker database: the tables that RTLinqDataClasses.cs maps and the paging procedure of Raids.aspx.
CREATE TABLE [dbo].[Raid] (
    [ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] VARCHAR(50) NOT NULL,
    [Time] DATETIME NOT NULL,
    [Instance] VARCHAR(50) NOT NULL,
    [Note] VARCHAR(MAX) NULL
);
GO
CREATE TABLE [dbo].[Player] (
    [ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] VARCHAR(50) NOT NULL UNIQUE,
    [Class] VARCHAR(50) NULL,
    [Earned] INT NOT NULL DEFAULT 0,
    [Spent] INT NOT NULL DEFAULT 0
);
GO
CREATE TABLE [dbo].[Loot] (
    [ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ItemID] INT NOT NULL,
    [RaidID] INT NOT NULL CONSTRAINT [FK_Loot_Raid] REFERENCES [dbo].[Raid] ([ID]) ON DELETE CASCADE,
    [Name] VARCHAR(50) NOT NULL,
    [PlayerID] INT NOT NULL CONSTRAINT [FK_Loot_Player] REFERENCES [dbo].[Player] ([ID]),
    [Cost] INT NULL,
    [Offspec] BIT NULL
);
GO
CREATE TABLE [dbo].[Attendance] (
    [ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RaidID] INT NOT NULL CONSTRAINT [FK_Attendance_Raid] REFERENCES [dbo].[Raid] ([ID]) ON DELETE CASCADE,
    [PlayerID] INT NOT NULL CONSTRAINT [FK_Attendance_Player] REFERENCES [dbo].[Player] ([ID]) ON DELETE CASCADE
);
GO
CREATE PROCEDURE [dbo].[LoadPagedRaids]
    @pageIndex INT,
    @pageSize INT,
    @totalRecords INT OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    SELECT @totalRecords = COUNT(*) FROM [dbo].[Raid];
    SELECT [ID], [Name], [Instance], [Time] FROM (
        SELECT ROW_NUMBER() OVER (ORDER BY [Time] DESC, [ID] DESC) AS [RowNumber], [ID], [Name], [Instance], [Time]
        FROM [dbo].[Raid]) AS [Paged]
    WHERE [RowNumber] BETWEEN (@pageIndex - 1) * @pageSize + 1 AND @pageIndex * @pageSize
    ORDER BY [RowNumber];
END
GO
