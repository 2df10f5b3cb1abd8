/*
 * Maps the SQL tables Loot, Attendance, Player and Raid to LINQ to SQL entity classes and exposes
 * them through RTlinqDataContext. Each Loot and Attendance row points to one Player and one Raid
 * through a foreign-key id and a reference, while Player and Raid hold EntitySet collections of
 * those rows. The reference setters on the child side and the attach/detach callbacks on the
 * parent side keep both ends of every link and the raw id in step. Every entity raises
 * PropertyChanging before and PropertyChanged after a real change, which lets the DataContext
 * track what SubmitChanges must write.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Configuration;
using System.Linq.Expressions;
using System.ComponentModel;
using System;


namespace RaidTracker {
	/// <summary>
	/// Context over the four mapped tables; each table property returns GetTable&lt;T&gt;, which is
	/// a query root and not loaded data.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="RaidTrackerTest")]
	public class RTlinqDataContext : System.Data.Linq.DataContext {
		
		/// <summary>
		/// Static, so the mapping attributes on the entity classes are read into one shared source
		/// that every constructor without an explicit mappingSource reuses.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Reads the DatabaseConnectionString entry from config; if that entry is missing, the
		/// indexer yields null and the ConnectionString access throws.
		/// </summary>
		public RTlinqDataContext() : 
				base(ConfigurationManager.ConnectionStrings["DatabaseConnectionString"].ConnectionString, mappingSource) {
		}
		
		public RTlinqDataContext(string connection) : 
				base(connection, mappingSource) {
		}
		
		public RTlinqDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource) {
		}
		
		public RTlinqDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
		}
		
		public RTlinqDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
		}
		
		/// <summary>
		/// Filters such as Where applied to these tables run in SQL only when the result is
		/// enumerated.
		/// </summary>
		public System.Data.Linq.Table<dbLoot> dbLoots {
			get {
				return this.GetTable<dbLoot>();
			}
		}
		
		public System.Data.Linq.Table<dbAttendance> dbAttendances {
			get {
				return this.GetTable<dbAttendance>();
			}
		}
		
		public System.Data.Linq.Table<dbPlayer> dbPlayers {
			get {
				return this.GetTable<dbPlayer>();
			}
		}
		
		public System.Data.Linq.Table<dbRaid> dbRaids {
			get {
				return this.GetTable<dbRaid>();
			}
		}
	}

	/// <summary>
	/// Loot row linking one item to one raid and one player by RaidID and PlayerID, with an
	/// optional Cost and Offspec flag.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Loot")]
	public class dbLoot : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// Shared arguments object sent with every PropertyChanging event; its empty name does not
		/// tie the change to one property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ItemID;
		
		private int _RaidID;
		
		private string _Name;
		
		private int _PlayerID;
		
		private System.Nullable<int> _Cost;
		
		private System.Nullable<bool> _Offspec;
		
		/// <summary>
		/// References to the owning player and raid; until one is loaded or assigned, the matching
		/// foreign-key setter may change the raw id freely.
		/// </summary>
		private EntityRef<dbPlayer> _Player;

		private EntityRef<dbRaid> _Raid;

		/// <summary>
		/// Default EntityRef values mean no parent is loaded or assigned yet, so RaidID and
		/// PlayerID can still be set directly.
		/// </summary>
		public dbLoot() {
			_Player = default(EntityRef<dbPlayer>);
			_Raid = default(EntityRef<dbRaid>);
		}
		
		/// <summary>
		/// Identity key filled by the database; AutoSync.OnInsert copies the new value back into ID
		/// after SubmitChanges inserts the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID {
			get {
				return this._ID;
			}
			set {
				// Events fire only when the value really differs, so assigning the same value
				// again does not mark the row as changed; every property setter below follows this
				// pattern.
				if ((this._ID != value)) {
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemID", DbType="Int NOT NULL")]
		public int ItemID {
			get {
				return this._ItemID;
			}
			set {
				if ((this._ItemID != value)) {
					this.SendPropertyChanging();
					this._ItemID = value;
					this.SendPropertyChanged("ItemID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RaidID", DbType="Int NOT NULL")]
		public int RaidID {
			get {
				return this._RaidID;
			}
			set {
				if ((this._RaidID != value)) {
					// Once a raid object is loaded or assigned, the id may only change through
					// dbRaid; a direct change here throws, so the id and the reference cannot
					// disagree.
					if (this._Raid.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RaidID = value;
					this.SendPropertyChanged("RaidID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Name {
			get {
				return this._Name;
			}
			set {
				if ((this._Name != value)) {
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlayerID", DbType="Int NOT NULL")]
		public int PlayerID {
			get {
				return this._PlayerID;
			}
			set {
				if ((this._PlayerID != value)) {
					if (this._Player.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PlayerID = value;
					this.SendPropertyChanged("PlayerID");
				}
			}
		}
		
		/// <summary>
		/// Nullable because the column allows NULL, so a loot row may carry no cost at all.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cost", DbType="Int")]
		public System.Nullable<int> Cost {
			get {
				return this._Cost;
			}
			set {
				if ((this._Cost != value)) {
					this.SendPropertyChanging();
					this._Cost = value;
					this.SendPropertyChanged("Cost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Offspec", DbType="Bit")]
		public System.Nullable<bool> Offspec {
			get {
				return this._Offspec;
			}
			set {
				if ((this._Offspec != value)) {
					this.SendPropertyChanging();
					this._Offspec = value;
					this.SendPropertyChanged("Offspec");
				}
			}
		}
		
		/// <summary>
		/// This link has no DeleteOnNull, so clearing dbPlayer sets PlayerID to 0 but does not
		/// delete the loot row, unlike the raid link below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Player_Loot", Storage="_Player", ThisKey="PlayerID", OtherKey="ID", IsForeignKey=true)]
		public dbPlayer dbPlayer {
			get {
				return this._Player.Entity;
			}
			set {
				dbPlayer previousValue = this._Player.Entity;
				// The setter also runs while nothing is loaded, even when value is null, so the
				// first assignment always marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Player.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					// Entity is cleared before Remove because Remove triggers the player's detach
					// callback, which assigns null here again; that nested call then finds the
					// reference null and assigned and does nothing.
					if ((previousValue != null)) {
						this._Player.Entity = null;
						previousValue.dbLoots.Remove(this);
					}
					this._Player.Entity = value;
					if ((value != null)) {
						// Add triggers the attach callback, which assigns this same player again;
						// because Entity already equals value, that nested call is a no-op.
						value.dbLoots.Add(this);
						// PlayerID takes the player's current ID, which is still 0 for a player
						// that has not been inserted yet.
						this._PlayerID = value.ID;
					}
					else {
						this._PlayerID = default(int);
					}
					this.SendPropertyChanged("dbPlayer");
				}
			}
		}
		
		/// <summary>
		/// With DeleteOnNull, setting dbRaid to null marks this loot row for deletion on
		/// SubmitChanges instead of saving it with RaidID 0; DeleteRule declares CASCADE for the
		/// foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Raid_Loot", Storage="_Raid", ThisKey="RaidID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public dbRaid dbRaid {
			get {
				return this._Raid.Entity;
			}
			set {
				dbRaid previousValue = this._Raid.Entity;
				if (((previousValue != value) 
							|| (this._Raid.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Raid.Entity = null;
						previousValue.dbLoots.Remove(this);
					}
					this._Raid.Entity = value;
					if ((value != null)) {
						value.dbLoots.Add(this);
						this._RaidID = value.ID;
					}
					else {
						this._RaidID = default(int);
					}
					this.SendPropertyChanged("dbRaid");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each change so change tracking can record the original values before they
		/// are overwritten.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Attendance row recording that one player was at one raid; both of its links carry
	/// DeleteOnNull, so detaching it from either parent deletes the row on SubmitChanges.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Attendance")]
	public class dbAttendance : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _RaidID;
		
		private int _PlayerID;
		
		private EntityRef<dbPlayer> _Player;

		private EntityRef<dbRaid> _Raid;

		public dbAttendance() {
			_Player = default(EntityRef<dbPlayer>);
			_Raid = default(EntityRef<dbRaid>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID {
			get {
				return this._ID;
			}
			set {
				if ((this._ID != value)) {
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RaidID", DbType="Int NOT NULL")]
		public int RaidID {
			get {
				return this._RaidID;
			}
			set {
				if ((this._RaidID != value)) {
					if (this._Raid.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RaidID = value;
					this.SendPropertyChanged("RaidID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlayerID", DbType="Int NOT NULL")]
		public int PlayerID {
			get {
				return this._PlayerID;
			}
			set {
				if ((this._PlayerID != value)) {
					if (this._Player.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PlayerID = value;
					this.SendPropertyChanged("PlayerID");
				}
			}
		}
		
		/// <summary>
		/// Unlike the loot-to-player link, setting this reference to null deletes the attendance
		/// row when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Player_Attendance", Storage="_Player", ThisKey="PlayerID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public dbPlayer dbPlayer {
			get {
				return this._Player.Entity;
			}
			set {
				dbPlayer previousValue = this._Player.Entity;
				if (((previousValue != value) 
							|| (this._Player.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Player.Entity = null;
						previousValue.dbAttendances.Remove(this);
					}
					this._Player.Entity = value;
					if ((value != null)) {
						value.dbAttendances.Add(this);
						this._PlayerID = value.ID;
					}
					else {
						this._PlayerID = default(int);
					}
					this.SendPropertyChanged("dbPlayer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Raid_Attendance", Storage="_Raid", ThisKey="RaidID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public dbRaid dbRaid {
			get {
				return this._Raid.Entity;
			}
			set {
				dbRaid previousValue = this._Raid.Entity;
				if (((previousValue != value) 
							|| (this._Raid.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Raid.Entity = null;
						previousValue.dbAttendances.Remove(this);
					}
					this._Raid.Entity = value;
					if ((value != null)) {
						value.dbAttendances.Add(this);
						this._RaidID = value.ID;
					}
					else {
						this._RaidID = default(int);
					}
					this.SendPropertyChanged("dbRaid");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Player row with DKP totals; the balance is not stored but computed by readers as Earned
	/// minus Spent, for example 150 minus 40 gives 110.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Player")]
	public class dbPlayer : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Name;
		
		/// <summary>
		/// Nullable column, so a player may have no Class yet; the admin lookup selects exactly
		/// those rows.
		/// </summary>
		private string _Class;
		
		private int _Earned;
		
		private int _Spent;
		
		private EntitySet<dbLoot> _dbLoots;
		
		private EntitySet<dbAttendance> _dbAttendances;
		
		/// <summary>
		/// Each EntitySet gets attach and detach callbacks, so adding a child to dbLoots or
		/// dbAttendances also sets that child's back-reference and foreign key.
		/// </summary>
		public dbPlayer() {
			this._dbLoots = new EntitySet<dbLoot>(new Action<dbLoot>(this.attach_dbLoots), new Action<dbLoot>(this.detach_dbLoots));
			this._dbAttendances = new EntitySet<dbAttendance>(new Action<dbAttendance>(this.attach_dbAttendances), new Action<dbAttendance>(this.detach_dbAttendances));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID {
			get {
				return this._ID;
			}
			set {
				if ((this._ID != value)) {
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Name {
			get {
				return this._Name;
			}
			set {
				if ((this._Name != value)) {
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Class", DbType="VarChar(50)")]
		public string Class {
			get {
				return this._Class;
			}
			set {
				if ((this._Class != value)) {
					this.SendPropertyChanging();
					this._Class = value;
					this.SendPropertyChanged("Class");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Earned", DbType="Int NOT NULL")]
		public int Earned {
			get {
				return this._Earned;
			}
			set {
				if ((this._Earned != value)) {
					this.SendPropertyChanging();
					this._Earned = value;
					this.SendPropertyChanged("Earned");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Spent", DbType="Int NOT NULL")]
		public int Spent {
			get {
				return this._Spent;
			}
			set {
				if ((this._Spent != value)) {
					this.SendPropertyChanging();
					this._Spent = value;
					this.SendPropertyChanged("Spent");
				}
			}
		}
		
		/// <summary>
		/// Parent side of Player_Loot; it has no foreign-key flag and pairs with dbLoot.dbPlayer
		/// through the shared association name.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Player_Loot", Storage="_dbLoots", ThisKey="ID", OtherKey="PlayerID")]
		public EntitySet<dbLoot> dbLoots {
			get {
				return this._dbLoots;
			}
			set {
				// Assign loads the given items into the existing EntitySet rather than replacing
				// the object, so the callbacks set in the constructor stay in place.
				this._dbLoots.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Player_Attendance", Storage="_dbAttendances", ThisKey="ID", OtherKey="PlayerID")]
		public EntitySet<dbAttendance> dbAttendances {
			get {
				return this._dbAttendances;
			}
			set {
				this._dbAttendances.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a loot row is added to dbLoots and points it at this player, which also sets
		/// its PlayerID.
		/// </summary>
		private void attach_dbLoots(dbLoot entity) {
			this.SendPropertyChanging();
			entity.dbPlayer = this;
		}
		
		/// <summary>
		/// Runs on removal; the null assignment resets the loot row's PlayerID to 0, and the row is
		/// kept because this link has no DeleteOnNull.
		/// </summary>
		private void detach_dbLoots(dbLoot entity) {
			this.SendPropertyChanging();
			entity.dbPlayer = null;
		}
		
		private void attach_dbAttendances(dbAttendance entity) {
			this.SendPropertyChanging();
			entity.dbPlayer = this;
		}
		
		/// <summary>
		/// Clearing dbPlayer leaves the attendance row without a player, and DeleteOnNull turns
		/// that into a delete on SubmitChanges.
		/// </summary>
		private void detach_dbAttendances(dbAttendance entity) {
			this.SendPropertyChanging();
			entity.dbPlayer = null;
		}
	}

	/// <summary>
	/// Raid row; the links from both Loot and Attendance to a raid carry DeleteOnNull, so removing
	/// a child from either set deletes that child on submit.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Raid")]
	public class dbRaid : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Name;
		
		/// <summary>
		/// The column is NOT NULL, so a new raid needs a real Time; an unset DateTime holds
		/// DateTime.MinValue, which the SQL Server DateTime type cannot store.
		/// </summary>
		private System.DateTime _Time;
		
		private string _Instance;
		
		private string _Note;
		
		private EntitySet<dbLoot> _dbLoots;
		
		private EntitySet<dbAttendance> _dbAttendances;
		
		public dbRaid() {
			this._dbLoots = new EntitySet<dbLoot>(new Action<dbLoot>(this.attach_dbLoots), new Action<dbLoot>(this.detach_dbLoots));
			this._dbAttendances = new EntitySet<dbAttendance>(new Action<dbAttendance>(this.attach_dbAttendances), new Action<dbAttendance>(this.detach_dbAttendances));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID {
			get {
				return this._ID;
			}
			set {
				if ((this._ID != value)) {
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Name {
			get {
				return this._Name;
			}
			set {
				if ((this._Name != value)) {
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Time", DbType="DateTime NOT NULL")]
		public System.DateTime Time {
			get {
				return this._Time;
			}
			set {
				if ((this._Time != value)) {
					this.SendPropertyChanging();
					this._Time = value;
					this.SendPropertyChanged("Time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Instance", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Instance {
			get {
				return this._Instance;
			}
			set {
				if ((this._Instance != value)) {
					this.SendPropertyChanging();
					this._Instance = value;
					this.SendPropertyChanged("Instance");
				}
			}
		}
		
		/// <summary>
		/// Free text of unlimited length; the raid page converts it from Texy markup only when it
		/// is non-empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="VarChar(MAX)")]
		public string Note {
			get {
				return this._Note;
			}
			set {
				if ((this._Note != value)) {
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Raid_Loot", Storage="_dbLoots", ThisKey="ID", OtherKey="RaidID")]
		public EntitySet<dbLoot> dbLoots {
			get {
				return this._dbLoots;
			}
			set {
				this._dbLoots.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Raid_Attendance", Storage="_dbAttendances", ThisKey="ID", OtherKey="RaidID")]
		public EntitySet<dbAttendance> dbAttendances {
			get {
				return this._dbAttendances;
			}
			set {
				this._dbAttendances.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_dbLoots(dbLoot entity) {
			this.SendPropertyChanging();
			entity.dbRaid = this;
		}
		
		/// <summary>
		/// The null assignment runs through dbLoot.dbRaid, whose DeleteOnNull deletes the loot row
		/// on SubmitChanges.
		/// </summary>
		private void detach_dbLoots(dbLoot entity) {
			this.SendPropertyChanging();
			entity.dbRaid = null;
		}
		
		private void attach_dbAttendances(dbAttendance entity) {
			this.SendPropertyChanging();
			entity.dbRaid = this;
		}
		
		/// <summary>
		/// As with loot, an attendance row removed from a raid is deleted on submit instead of
		/// being kept with RaidID 0.
		/// </summary>
		private void detach_dbAttendances(dbAttendance entity) {
			this.SendPropertyChanging();
			entity.dbRaid = null;
		}
	}
}
