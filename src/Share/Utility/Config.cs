/*
 * Defines a strongly typed DataSet that holds a three-level settings hierarchy. Moudule rows own
 * appSettings rows, and appSettings rows own add rows that carry Idflag, key and value attributes.
 * Each level is linked to the next by a hidden auto-increment integer id. Cascading foreign keys
 * enforce these links, and nested relations expose them, so XML is read and written as nested
 * elements. The schema is built in InitClass, or rebuilt from a serialized schema or from XML, and
 * each of those paths ends with InitVars binding the cached table, column and relation fields by
 * name. Typed row classes wrap column access in casts, and each table re-raises the base row
 * events as typed events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace SHARE.Utility
{
  /// <summary>
  /// The cached table and relation fields below are copies of entries in the Tables and Relations
  /// collections. They are valid only after InitClass or InitVars has run, and any code that
  /// replaces tables must call InitVars afterwards.
  /// </summary>
  [DesignerCategory("code")]
  [Serializable]
  [ToolboxItem(true)]
  [DebuggerStepThrough]
  public class Config : DataSet
  {
    /// <summary>
    /// Looked up by the exact names Moudule, appSettings and add. Each field is null when no table
    /// of that name exists, for example after a removal has triggered SchemaChanged.
    /// </summary>
    private Config.MouduleDataTable tableMoudule;
    private Config.appSettingsDataTable tableappSettings;
    private Config.addDataTable tableadd;
    /// <summary>
    /// Both relations are nested, so appSettings elements are written inside their Moudule element
    /// and add elements inside their appSettings element.
    /// </summary>
    private DataRelation relationappSettings_add;
    private DataRelation relationMoudule_appSettings;

    /// <summary>
    /// The fixed schema is built first and the collection handlers are attached afterwards. The
    /// handlers then keep the cached fields in step whenever a table or relation is later removed.
    /// </summary>
    public Config()
    {
      this.InitClass();
      CollectionChangeEventHandler changeEventHandler = new CollectionChangeEventHandler(this.SchemaChanged);
      this.Tables.CollectionChanged += changeEventHandler;
      this.Relations.CollectionChanged += changeEventHandler;
    }

    /// <summary>
    /// Deserialization path. If the stored data carries an XmlSchema string, that schema is parsed
    /// into a scratch DataSet and each known table name is wrapped in an empty typed table. Merge
    /// then supplies the schema those tables lack, and InitVars binds the fields. Without a schema
    /// string, the built-in schema from InitClass is used. Either way, GetSerializationData then
    /// loads the stored data into the tables already in place.
    /// </summary>
    protected Config(SerializationInfo info, StreamingContext context)
    {
      if (info.GetValue("XmlSchema", typeof (string)) is string strSchema)
      {
        DataSet dataSet = new DataSet();
        dataSet.ReadXmlSchema(new XmlTextReader(new StringReader(strSchema)));
        // Only these three names become typed tables. Any other table in the schema arrives
        // through Merge as a plain DataTable, and a known table that is absent leaves its cached
        // field null.
        if (dataSet.Tables["Moudule"] != null)
          this.Tables.Add(new Config.MouduleDataTable(dataSet.Tables["Moudule"]));
        if (dataSet.Tables["appSettings"] != null)
          this.Tables.Add(new Config.appSettingsDataTable(dataSet.Tables["appSettings"]));
        if (dataSet.Tables["add"] != null)
          this.Tables.Add(new Config.addDataTable(dataSet.Tables["add"]));
        // These settings are copied from the stored schema because InitClass, which would set the
        // defaults, does not run on this path.
        this.DataSetName = dataSet.DataSetName;
        this.Prefix = dataSet.Prefix;
        this.Namespace = dataSet.Namespace;
        this.Locale = dataSet.Locale;
        this.CaseSensitive = dataSet.CaseSensitive;
        this.EnforceConstraints = dataSet.EnforceConstraints;
        // With preserveChanges false and MissingSchemaAction.Add, Merge adds the columns the empty
        // typed tables lack. Those tables need this because their copy constructors copy only
        // table-level properties, never columns.
        this.Merge(dataSet, false, MissingSchemaAction.Add);
        this.InitVars();
      }
      else
        this.InitClass();
      // Must run after the tables exist, since it fills the tables already held by this set.
      this.GetSerializationData(info, context);
      CollectionChangeEventHandler changeEventHandler = new CollectionChangeEventHandler(this.SchemaChanged);
      this.Tables.CollectionChanged += changeEventHandler;
      this.Relations.CollectionChanged += changeEventHandler;
    }

    /// <summary>
    /// Returns the cached field rather than looking up the table, so it reflects the last InitVars
    /// call. It is null if the set has no Moudule table.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Config.MouduleDataTable Moudule
    {
      get
      {
        return this.tableMoudule;
      }
    }

    /// <summary>
    /// Same caching rule as Moudule: the value is current only as of the last InitVars call.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Config.appSettingsDataTable appSettings
    {
      get
      {
        return this.tableappSettings;
      }
    }

    /// <summary>
    /// Same caching rule as Moudule: the value is current only as of the last InitVars call.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Config.addDataTable add
    {
      get
      {
        return this.tableadd;
      }
    }

    /// <summary>
    /// The base copy holds its own tables, so InitVars rebinds the clone's typed fields to those
    /// tables by name. Without this, the clone's fields could still point at tables it does not
    /// contain.
    /// </summary>
    public override DataSet Clone()
    {
      Config config = (Config) base.Clone();
      config.InitVars();
      return config;
    }

    /// <summary>
    /// Returning false keeps the Tables and Relations collections from being serialized as
    /// properties. The schema carried in serialized form is used to rebuild them instead.
    /// </summary>
    protected override bool ShouldSerializeTables()
    {
      return false;
    }

    protected override bool ShouldSerializeRelations()
    {
      return false;
    }

    /// <summary>
    /// Rebuilds the whole set from an XML stream, following the same steps as the deserialization
    /// constructor.
    /// </summary>
    protected override void ReadXmlSerializable(XmlReader reader)
    {
      // Clears existing tables, relations and data so that only the tables read below remain.
      this.Reset();
      DataSet dataSet = new DataSet();
      // The scratch DataSet takes its schema from the XML itself, either inline or inferred from
      // the elements found.
      dataSet.ReadXml(reader);
      if (dataSet.Tables["Moudule"] != null)
        this.Tables.Add(new Config.MouduleDataTable(dataSet.Tables["Moudule"]));
      if (dataSet.Tables["appSettings"] != null)
        this.Tables.Add(new Config.appSettingsDataTable(dataSet.Tables["appSettings"]));
      if (dataSet.Tables["add"] != null)
        this.Tables.Add(new Config.addDataTable(dataSet.Tables["add"]));
      this.DataSetName = dataSet.DataSetName;
      this.Prefix = dataSet.Prefix;
      this.Namespace = dataSet.Namespace;
      this.Locale = dataSet.Locale;
      this.CaseSensitive = dataSet.CaseSensitive;
      this.EnforceConstraints = dataSet.EnforceConstraints;
      this.Merge(dataSet, false, MissingSchemaAction.Add);
      this.InitVars();
    }

    /// <summary>
    /// Produces the set's current schema as an XmlSchema object by writing it to memory and parsing
    /// it back.
    /// </summary>
    protected override XmlSchema GetSchemaSerializable()
    {
      MemoryStream memoryStream = new MemoryStream();
      this.WriteXmlSchema(new XmlTextWriter(memoryStream, null));
      // Writing leaves the stream at its end, so it is rewound to zero; otherwise the reader would
      // see no content.
      memoryStream.Position = 0L;
      return XmlSchema.Read(new XmlTextReader(memoryStream), null);
    }

    /// <summary>
    /// Rebinds every cached field by name after the Tables or Relations collections have changed.
    /// Called by Clone, by both XML rebuild paths and by SchemaChanged.
    /// </summary>
    internal void InitVars()
    {
      // The cast requires any table named Moudule to be a MouduleDataTable; a plain DataTable
      // under that name makes the cast throw InvalidCastException. A missing table yields null,
      // and the null check skips the column rebinding.
      this.tableMoudule = (Config.MouduleDataTable) this.Tables["Moudule"];
      if (this.tableMoudule != null)
        this.tableMoudule.InitVars();
      this.tableappSettings = (Config.appSettingsDataTable) this.Tables["appSettings"];
      if (this.tableappSettings != null)
        this.tableappSettings.InitVars();
      this.tableadd = (Config.addDataTable) this.Tables["add"];
      if (this.tableadd != null)
        this.tableadd.InitVars();
      // The indexer returns null for a relation name that is not present, and the field then stays
      // null.
      this.relationappSettings_add = this.Relations["appSettings_add"];
      this.relationMoudule_appSettings = this.Relations["Moudule_appSettings"];
    }

    /// <summary>
    /// Builds the fixed schema. The tables must be added before the constraints and relations,
    /// because those refer to columns of tables already in the set.
    /// </summary>
    private void InitClass()
    {
      this.DataSetName = nameof (Config);
      this.Prefix = "";
      this.Namespace = "";
      // Sets the culture used for string comparison and sorting throughout the set. Tables inherit
      // it unless they set their own.
      this.Locale = new CultureInfo("zh-TW");
      // String comparisons in filters, Select and sorting ignore case across all three tables.
      this.CaseSensitive = false;
      this.EnforceConstraints = true;
      this.tableMoudule = new Config.MouduleDataTable();
      this.Tables.Add(this.tableMoudule);
      this.tableappSettings = new Config.appSettingsDataTable();
      this.Tables.Add(this.tableappSettings);
      this.tableadd = new Config.addDataTable();
      this.Tables.Add(this.tableadd);
      // Each appSettings row's Moudule_Id must match an existing Moudule row's Moudule_Id.
      this.tableappSettings.Constraints.Add(new ForeignKeyConstraint("Moudule_appSettings", new DataColumn[1]
      {
        this.tableMoudule.Moudule_IdColumn
      }, new DataColumn[1]
      {
        this.tableappSettings.Moudule_IdColumn
      })
      {
        // With Cascade, deleting a Moudule row also deletes its appSettings rows, and through the
        // next constraint their add rows as well. Changing a parent id rewrites the children's
        // ids. AcceptRejectRule.None means AcceptChanges and RejectChanges on a parent are not
        // propagated to its children.
        AcceptRejectRule = AcceptRejectRule.None,
        DeleteRule = Rule.Cascade,
        UpdateRule = Rule.Cascade
      });
      // Each add row's appSettings_Id must match an existing appSettings row, with the same
      // cascade rules as the constraint above.
      this.tableadd.Constraints.Add(new ForeignKeyConstraint("appSettings_add", new DataColumn[1]
      {
        this.tableappSettings.appSettings_IdColumn
      }, new DataColumn[1]
      {
        this.tableadd.appSettings_IdColumn
      })
      {
        AcceptRejectRule = AcceptRejectRule.None,
        DeleteRule = Rule.Cascade,
        UpdateRule = Rule.Cascade
      });
      // The last argument is false because the foreign key constraints were already added above.
      // This relation only records the parent-child link and its nesting.
      this.relationappSettings_add = new DataRelation("appSettings_add", new DataColumn[1]
      {
        this.tableappSettings.appSettings_IdColumn
      }, new DataColumn[1]
      {
        this.tableadd.appSettings_IdColumn
      }, false);
      // Nested output places each add element inside its appSettings element instead of listing
      // add rows as siblings at the top level.
      this.relationappSettings_add.Nested = true;
      this.Relations.Add(this.relationappSettings_add);
      this.relationMoudule_appSettings = new DataRelation("Moudule_appSettings", new DataColumn[1]
      {
        this.tableMoudule.Moudule_IdColumn
      }, new DataColumn[1]
      {
        this.tableappSettings.Moudule_IdColumn
      }, false);
      this.relationMoudule_appSettings.Nested = true;
      this.Relations.Add(this.relationMoudule_appSettings);
    }

    /// <summary>
    /// Returning false keeps these table properties out of property serialization. The tables are
    /// carried by the set's own schema and data instead.
    /// </summary>
    private bool ShouldSerializeMoudule()
    {
      return false;
    }

    private bool ShouldSerializeappSettings()
    {
      return false;
    }

    private bool ShouldSerializeadd()
    {
      return false;
    }

    /// <summary>
    /// Acts only on removals. When a table or relation is removed, InitVars sets the matching
    /// cached field to null. Additions do not rebind, so code that adds a table itself must call
    /// InitVars.
    /// </summary>
    private void SchemaChanged(object sender, CollectionChangeEventArgs e)
    {
      if (e.Action != CollectionChangeAction.Remove)
        return;
      this.InitVars();
    }

    /// <summary>
    /// Typed table for Moudule rows. It has five string columns mapped as XML child elements, plus
    /// a hidden integer key that appSettings rows point to.
    /// </summary>
    [DebuggerStepThrough]
    public class MouduleDataTable : DataTable, IEnumerable
    {
      private DataColumn columnName;
      private DataColumn columnTypeName;
      private DataColumn columnLocation;
      private DataColumn columnValue;
      private DataColumn columnNote;
      private DataColumn columnMoudule_Id;
      /// <summary>
      /// Backing delegates for the typed events. Each stays null until a handler subscribes.
      /// </summary>
      private Config.MouduleRowChangeEventHandler MouduleRowChangedEvent;
      private Config.MouduleRowChangeEventHandler MouduleRowChangingEvent;
      private Config.MouduleRowChangeEventHandler MouduleRowDeletedEvent;
      private Config.MouduleRowChangeEventHandler MouduleRowDeletingEvent;

      /// <summary>
      /// Used when the schema is built from scratch. InitClass adds the columns, the key constraint
      /// and the auto-increment settings.
      /// </summary>
      internal MouduleDataTable()
        : base("Moudule")
      {
        this.InitClass();
      }

      /// <summary>
      /// Used when wrapping a table read from a schema or XML. It copies only table-level
      /// properties and no columns, so the columns must arrive later, for example through Merge.
      /// </summary>
      internal MouduleDataTable(DataTable table)
        : base(table.TableName)
      {
        // CaseSensitive, Locale and Namespace are copied only when they differ from the source
        // DataSet's values. Values that merely inherited from the source set therefore keep
        // inheriting from the Config set.
        if (table.CaseSensitive != table.DataSet.CaseSensitive)
          this.CaseSensitive = table.CaseSensitive;
        // Cultures are compared by name string, so two distinct CultureInfo objects for the same
        // culture count as equal.
        if (table.Locale.ToString() != table.DataSet.Locale.ToString())
          this.Locale = table.Locale;
        if (table.Namespace != table.DataSet.Namespace)
          this.Namespace = table.Namespace;
        this.Prefix = table.Prefix;
        this.MinimumCapacity = table.MinimumCapacity;
        this.DisplayExpression = table.DisplayExpression;
      }

      /// <summary>
      /// Counts every row in the Rows collection, including rows marked deleted that have not yet
      /// been accepted.
      /// </summary>
      [Browsable(false)]
      public int Count
      {
        get
        {
          return this.Rows.Count;
        }
      }

      /// <summary>
      /// The column accessors are internal and return fields set by InitClass or InitVars. They are
      /// null if the table lacks a column of that name.
      /// </summary>
      internal DataColumn NameColumn
      {
        get
        {
          return this.columnName;
        }
      }

      internal DataColumn TypeNameColumn
      {
        get
        {
          return this.columnTypeName;
        }
      }

      internal DataColumn LocationColumn
      {
        get
        {
          return this.columnLocation;
        }
      }

      internal DataColumn ValueColumn
      {
        get
        {
          return this.columnValue;
        }
      }

      internal DataColumn NoteColumn
      {
        get
        {
          return this.columnNote;
        }
      }

      internal DataColumn Moudule_IdColumn
      {
        get
        {
          return this.columnMoudule_Id;
        }
      }

      /// <summary>
      /// Casting works because NewRowFromBuilder creates every row in this table as a MouduleRow.
      /// An index outside zero to Count minus one throws from the Rows collection.
      /// </summary>
      public Config.MouduleRow this[int index]
      {
        get
        {
          return (Config.MouduleRow) this.Rows[index];
        }
      }

      /// <summary>
      /// The add and remove accessors are synchronized on the table instance, so concurrent
      /// subscriptions do not lose handlers.
      /// </summary>
      public event Config.MouduleRowChangeEventHandler MouduleRowChanged
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.MouduleRowChangedEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.MouduleRowChangedEvent -= value;
        }
      }

      public event Config.MouduleRowChangeEventHandler MouduleRowChanging
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.MouduleRowChangingEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.MouduleRowChangingEvent -= value;
        }
      }

      public event Config.MouduleRowChangeEventHandler MouduleRowDeleted
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.MouduleRowDeletedEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.MouduleRowDeletedEvent -= value;
        }
      }

      public event Config.MouduleRowChangeEventHandler MouduleRowDeleting
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.MouduleRowDeletingEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.MouduleRowDeletingEvent -= value;
        }
      }

      /// <summary>
      /// The row should come from NewMouduleRow on this table; adding a row that already belongs to
      /// a table throws.
      /// </summary>
      public void AddMouduleRow(Config.MouduleRow row)
      {
        this.Rows.Add(row);
      }

      /// <summary>
      /// Creates, fills and appends a row in one step, returning it so that its generated
      /// Moudule_Id can be used for child rows.
      /// </summary>
      public Config.MouduleRow AddMouduleRow(string Name, string TypeName, string Location, string Value, string Note)
      {
        Config.MouduleRow row = (Config.MouduleRow) this.NewRow();
        // The array order must match the column order Name, TypeName, Location, Value, Note,
        // Moudule_Id. The trailing null leaves the auto-increment value in place. With the default
        // seed of 0 and step of 1, the first row added gets Moudule_Id 0 and the second gets 1.
        row.ItemArray = new object[6]
        {
          Name,
          TypeName,
          Location,
          Value,
          Note,
          null
        };
        this.Rows.Add(row);
        return row;
      }

      /// <summary>
      /// Yields the rows as untyped objects; each item can be cast to MouduleRow.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
        return this.Rows.GetEnumerator();
      }

      /// <summary>
      /// Rebinds the column fields to the columns of the copy, which are distinct objects from this
      /// table's columns.
      /// </summary>
      public override DataTable Clone()
      {
        Config.MouduleDataTable mouduleDataTable = (Config.MouduleDataTable) base.Clone();
        mouduleDataTable.InitVars();
        return mouduleDataTable;
      }

      /// <summary>
      /// Lets base copying create a MouduleDataTable rather than a plain DataTable.
      /// </summary>
      protected override DataTable CreateInstance()
      {
        return new Config.MouduleDataTable();
      }

      /// <summary>
      /// Rebinds column fields by name after columns have been merged or cloned in. A missing
      /// column leaves its field null, and the row accessors for it then fail.
      /// </summary>
      internal void InitVars()
      {
        this.columnName = this.Columns["Name"];
        this.columnTypeName = this.Columns["TypeName"];
        this.columnLocation = this.Columns["Location"];
        this.columnValue = this.Columns["Value"];
        this.columnNote = this.Columns["Note"];
        this.columnMoudule_Id = this.Columns["Moudule_Id"];
      }

      /// <summary>
      /// Builds the columns in the fixed order that AddMouduleRow's ItemArray relies on.
      /// </summary>
      private void InitClass()
      {
        this.columnName = new DataColumn("Name", typeof (string), null, MappingType.Element);
        this.Columns.Add(this.columnName);
        this.columnTypeName = new DataColumn("TypeName", typeof (string), null, MappingType.Element);
        this.Columns.Add(this.columnTypeName);
        this.columnLocation = new DataColumn("Location", typeof (string), null, MappingType.Element);
        this.Columns.Add(this.columnLocation);
        this.columnValue = new DataColumn("Value", typeof (string), null, MappingType.Element);
        this.Columns.Add(this.columnValue);
        this.columnNote = new DataColumn("Note", typeof (string), null, MappingType.Element);
        this.Columns.Add(this.columnNote);
        // Hidden mapping keeps the generated id out of the XML. Nesting links children to their
        // parent by position instead.
        this.columnMoudule_Id = new DataColumn("Moudule_Id", typeof (int), null, MappingType.Hidden);
        this.Columns.Add(this.columnMoudule_Id);
        // Makes Moudule_Id the primary key; the final true marks the constraint as the primary
        // key.
        this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[1]
        {
          this.columnMoudule_Id
        }, true));
        // Auto-increment assigns an id to every new row, so the non-null, unique key never needs
        // to be supplied by the caller.
        this.columnMoudule_Id.AutoIncrement = true;
        this.columnMoudule_Id.AllowDBNull = false;
        this.columnMoudule_Id.Unique = true;
      }

      /// <summary>
      /// The returned row is detached: it is not in the table until AddMouduleRow or Rows.Add is
      /// called.
      /// </summary>
      public Config.MouduleRow NewMouduleRow()
      {
        return (Config.MouduleRow) this.NewRow();
      }

      /// <summary>
      /// Called by NewRow, so every row this table creates is a MouduleRow.
      /// </summary>
      protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
      {
        return new Config.MouduleRow(builder);
      }

      /// <summary>
      /// Tells the base table which element type to use for row arrays. This lets GetChildRows
      /// results be cast to typed arrays.
      /// </summary>
      protected override Type GetRowType()
      {
        return typeof (Config.MouduleRow);
      }

      /// <summary>
      /// The base handler runs first, so plain RowChanged subscribers are notified before the typed
      /// event. The typed event is raised only when it has subscribers.
      /// </summary>
      protected override void OnRowChanged(DataRowChangeEventArgs e)
      {
        base.OnRowChanged(e);
        if (this.MouduleRowChangedEvent == null)
          return;
        this.MouduleRowChangedEvent(this, new Config.MouduleRowChangeEvent((Config.MouduleRow) e.Row, e.Action));
      }

      /// <summary>
      /// Typed counterpart of RowChanging. A handler that throws here stops the change.
      /// </summary>
      protected override void OnRowChanging(DataRowChangeEventArgs e)
      {
        base.OnRowChanging(e);
        if (this.MouduleRowChangingEvent == null)
          return;
        this.MouduleRowChangingEvent(this, new Config.MouduleRowChangeEvent((Config.MouduleRow) e.Row, e.Action));
      }

      /// <summary>
      /// Raised after a row is marked deleted, with the same typed wrapping as the other events.
      /// </summary>
      protected override void OnRowDeleted(DataRowChangeEventArgs e)
      {
        base.OnRowDeleted(e);
        if (this.MouduleRowDeletedEvent == null)
          return;
        this.MouduleRowDeletedEvent(this, new Config.MouduleRowChangeEvent((Config.MouduleRow) e.Row, e.Action));
      }

      /// <summary>
      /// Raised before deletion. A throwing handler cancels it.
      /// </summary>
      protected override void OnRowDeleting(DataRowChangeEventArgs e)
      {
        base.OnRowDeleting(e);
        if (this.MouduleRowDeletingEvent == null)
          return;
        this.MouduleRowDeletingEvent(this, new Config.MouduleRowChangeEvent((Config.MouduleRow) e.Row, e.Action));
      }

      /// <summary>
      /// Removes the row from the collection outright rather than only marking it deleted, so it
      /// cannot be restored by RejectChanges.
      /// </summary>
      public void RemoveMouduleRow(Config.MouduleRow row)
      {
        this.Rows.Remove(row);
      }
    }

    /// <summary>
    /// Typed row for the Moudule table. Every column access goes through the table's cached column
    /// fields.
    /// </summary>
    [DebuggerStepThrough]
    public class MouduleRow : DataRow
    {
      private Config.MouduleDataTable tableMoudule;

      internal MouduleRow(DataRowBuilder rb)
        : base(rb)
      {
        // Caches the owning table so property accessors can reach its column fields without
        // casting each time.
        this.tableMoudule = (Config.MouduleDataTable) this.Table;
      }

      /// <summary>
      /// A null column value is stored as DBNull, and casting it to string throws
      /// InvalidCastException, which is rethrown as StrongTypingException. Check IsNameNull before
      /// reading. The other string properties follow the same rule.
      /// </summary>
      public string Name
      {
        get
        {
          try
          {
            return (string) this[this.tableMoudule.NameColumn];
          }
          catch (InvalidCastException ex)
          {
            throw new StrongTypingException("", ex);
          }
        }
        // Writes through the row indexer, so it raises the table's change events and is checked
        // against column type and constraints.
        set
        {
          this[this.tableMoudule.NameColumn] = value;
        }
      }

      public string TypeName
      {
        get
        {
          try
          {
            return (string) this[this.tableMoudule.TypeNameColumn];
          }
          catch (InvalidCastException ex)
          {
            throw new StrongTypingException("", ex);
          }
        }
        set
        {
          this[this.tableMoudule.TypeNameColumn] = value;
        }
      }

      public string Location
      {
        get
        {
          try
          {
            return (string) this[this.tableMoudule.LocationColumn];
          }
          catch (InvalidCastException ex)
          {
            throw new StrongTypingException("", ex);
          }
        }
        set
        {
          this[this.tableMoudule.LocationColumn] = value;
        }
      }

      public string Value
      {
        get
        {
          try
          {
            return (string) this[this.tableMoudule.ValueColumn];
          }
          catch (InvalidCastException ex)
          {
            throw new StrongTypingException("", ex);
          }
        }
        set
        {
          this[this.tableMoudule.ValueColumn] = value;
        }
      }

      public string Note
      {
        get
        {
          try
          {
            return (string) this[this.tableMoudule.NoteColumn];
          }
          catch (InvalidCastException ex)
          {
            throw new StrongTypingException("", ex);
          }
        }
        set
        {
          this[this.tableMoudule.NoteColumn] = value;
        }
      }

      /// <summary>
      /// Use before reading Name to avoid the StrongTypingException thrown for a null value.
      /// </summary>
      public bool IsNameNull()
      {
        return this.IsNull(this.tableMoudule.NameColumn);
      }

      /// <summary>
      /// Stores DBNull, after which reading Name throws until a string is set again.
      /// </summary>
      public void SetNameNull()
      {
        this[this.tableMoudule.NameColumn] = Convert.DBNull;
      }

      public bool IsTypeNameNull()
      {
        return this.IsNull(this.tableMoudule.TypeNameColumn);
      }

      public void SetTypeNameNull()
      {
        this[this.tableMoudule.TypeNameColumn] = Convert.DBNull;
      }

      public bool IsLocationNull()
      {
        return this.IsNull(this.tableMoudule.LocationColumn);
      }

      public void SetLocationNull()
      {
        this[this.tableMoudule.LocationColumn] = Convert.DBNull;
      }

      public bool IsValueNull()
      {
        return this.IsNull(this.tableMoudule.ValueColumn);
      }

      public void SetValueNull()
      {
        this[this.tableMoudule.ValueColumn] = Convert.DBNull;
      }

      public bool IsNoteNull()
      {
        return this.IsNull(this.tableMoudule.NoteColumn);
      }

      public void SetNoteNull()
      {
        this[this.tableMoudule.NoteColumn] = Convert.DBNull;
      }

      /// <summary>
      /// Looks up the relation by name on every call; the relation must exist in the set. The cast
      /// to a typed array succeeds because of the child table's GetRowType override.
      /// </summary>
      public Config.appSettingsRow[] GetappSettingsRows()
      {
        return (Config.appSettingsRow[]) this.GetChildRows(this.Table.ChildRelations["Moudule_appSettings"]);
      }
    }

    /// <summary>
    /// Immutable event data pairing the affected typed row with the action that was taken.
    /// </summary>
    [DebuggerStepThrough]
    public class MouduleRowChangeEvent : EventArgs
    {
      private Config.MouduleRow eventRow;
      private DataRowAction eventAction;

      public MouduleRowChangeEvent(Config.MouduleRow row, DataRowAction action)
      {
        this.eventRow = row;
        this.eventAction = action;
      }

      public Config.MouduleRow Row
      {
        get
        {
          return this.eventRow;
        }
      }

      public DataRowAction Action
      {
        get
        {
          return this.eventAction;
        }
      }
    }

    /// <summary>
    /// Typed table for appSettings rows. It holds no visible data, only its own hidden
    /// auto-increment key and the hidden Moudule_Id of its parent.
    /// </summary>
    [DebuggerStepThrough]
    public class appSettingsDataTable : DataTable, IEnumerable
    {
      private DataColumn columnappSettings_Id;
      private DataColumn columnMoudule_Id;
      private Config.appSettingsRowChangeEventHandler appSettingsRowChangedEvent;
      private Config.appSettingsRowChangeEventHandler appSettingsRowChangingEvent;
      private Config.appSettingsRowChangeEventHandler appSettingsRowDeletedEvent;
      private Config.appSettingsRowChangeEventHandler appSettingsRowDeletingEvent;

      internal appSettingsDataTable()
        : base("appSettings")
      {
        this.InitClass();
      }

      /// <summary>
      /// Copies only table-level properties, with the same difference checks as the Moudule copy
      /// constructor; the columns are supplied later by Merge.
      /// </summary>
      internal appSettingsDataTable(DataTable table)
        : base(table.TableName)
      {
        if (table.CaseSensitive != table.DataSet.CaseSensitive)
          this.CaseSensitive = table.CaseSensitive;
        if (table.Locale.ToString() != table.DataSet.Locale.ToString())
          this.Locale = table.Locale;
        if (table.Namespace != table.DataSet.Namespace)
          this.Namespace = table.Namespace;
        this.Prefix = table.Prefix;
        this.MinimumCapacity = table.MinimumCapacity;
        this.DisplayExpression = table.DisplayExpression;
      }

      /// <summary>
      /// Includes rows marked deleted that have not yet been accepted.
      /// </summary>
      [Browsable(false)]
      public int Count
      {
        get
        {
          return this.Rows.Count;
        }
      }

      internal DataColumn appSettings_IdColumn
      {
        get
        {
          return this.columnappSettings_Id;
        }
      }

      internal DataColumn Moudule_IdColumn
      {
        get
        {
          return this.columnMoudule_Id;
        }
      }

      /// <summary>
      /// The cast relies on every row of this table being created as an appSettingsRow.
      /// </summary>
      public Config.appSettingsRow this[int index]
      {
        get
        {
          return (Config.appSettingsRow) this.Rows[index];
        }
      }

      /// <summary>
      /// Synchronized accessors, as for the Moudule table events.
      /// </summary>
      public event Config.appSettingsRowChangeEventHandler appSettingsRowChanged
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.appSettingsRowChangedEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.appSettingsRowChangedEvent -= value;
        }
      }

      public event Config.appSettingsRowChangeEventHandler appSettingsRowChanging
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.appSettingsRowChangingEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.appSettingsRowChangingEvent -= value;
        }
      }

      public event Config.appSettingsRowChangeEventHandler appSettingsRowDeleted
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.appSettingsRowDeletedEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.appSettingsRowDeletedEvent -= value;
        }
      }

      public event Config.appSettingsRowChangeEventHandler appSettingsRowDeleting
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.appSettingsRowDeletingEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.appSettingsRowDeletingEvent -= value;
        }
      }

      public void AddappSettingsRow(Config.appSettingsRow row)
      {
        this.Rows.Add(row);
      }

      /// <summary>
      /// The parent must already be in the Moudule table, or the foreign key constraint rejects the
      /// new row.
      /// </summary>
      public Config.appSettingsRow AddappSettingsRow(Config.MouduleRow parentMouduleRowByMoudule_appSettings)
      {
        Config.appSettingsRow row = (Config.appSettingsRow) this.NewRow();
        // Position 0, appSettings_Id, stays null so auto-increment supplies it. Position 1 takes
        // the parent's value at ordinal 5, which is Moudule_Id in the Moudule column order.
        // Reordering the Moudule columns would break this link.
        object[] values = new object[2];
        values[1] = parentMouduleRowByMoudule_appSettings[5];
        row.ItemArray = values;
        this.Rows.Add(row);
        return row;
      }

      /// <summary>
      /// Yields untyped rows that can be cast to appSettingsRow.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
        return this.Rows.GetEnumerator();
      }

      /// <summary>
      /// Rebinds the column fields to the cloned columns.
      /// </summary>
      public override DataTable Clone()
      {
        Config.appSettingsDataTable appSettingsDataTable = (Config.appSettingsDataTable) base.Clone();
        appSettingsDataTable.InitVars();
        return appSettingsDataTable;
      }

      protected override DataTable CreateInstance()
      {
        return new Config.appSettingsDataTable();
      }

      /// <summary>
      /// Rebinds both hidden id columns by name.
      /// </summary>
      internal void InitVars()
      {
        this.columnappSettings_Id = this.Columns["appSettings_Id"];
        this.columnMoudule_Id = this.Columns["Moudule_Id"];
      }

      /// <summary>
      /// appSettings_Id must be column 0, because AddaddRow reads the parent key by ordinal 0.
      /// </summary>
      private void InitClass()
      {
        this.columnappSettings_Id = new DataColumn("appSettings_Id", typeof (int), null, MappingType.Hidden);
        this.Columns.Add(this.columnappSettings_Id);
        this.columnMoudule_Id = new DataColumn("Moudule_Id", typeof (int), null, MappingType.Hidden);
        this.Columns.Add(this.columnMoudule_Id);
        // Primary key on appSettings_Id; auto-increment below guarantees every row has one.
        this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[1]
        {
          this.columnappSettings_Id
        }, true));
        this.columnappSettings_Id.AutoIncrement = true;
        this.columnappSettings_Id.AllowDBNull = false;
        this.columnappSettings_Id.Unique = true;
      }

      /// <summary>
      /// Returns a detached row that is not yet in the table.
      /// </summary>
      public Config.appSettingsRow NewappSettingsRow()
      {
        return (Config.appSettingsRow) this.NewRow();
      }

      protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
      {
        return new Config.appSettingsRow(builder);
      }

      protected override Type GetRowType()
      {
        return typeof (Config.appSettingsRow);
      }

      /// <summary>
      /// Base event first, then the typed event if anyone subscribed.
      /// </summary>
      protected override void OnRowChanged(DataRowChangeEventArgs e)
      {
        base.OnRowChanged(e);
        if (this.appSettingsRowChangedEvent == null)
          return;
        this.appSettingsRowChangedEvent(this, new Config.appSettingsRowChangeEvent((Config.appSettingsRow) e.Row, e.Action));
      }

      protected override void OnRowChanging(DataRowChangeEventArgs e)
      {
        base.OnRowChanging(e);
        if (this.appSettingsRowChangingEvent == null)
          return;
        this.appSettingsRowChangingEvent(this, new Config.appSettingsRowChangeEvent((Config.appSettingsRow) e.Row, e.Action));
      }

      protected override void OnRowDeleted(DataRowChangeEventArgs e)
      {
        base.OnRowDeleted(e);
        if (this.appSettingsRowDeletedEvent == null)
          return;
        this.appSettingsRowDeletedEvent(this, new Config.appSettingsRowChangeEvent((Config.appSettingsRow) e.Row, e.Action));
      }

      protected override void OnRowDeleting(DataRowChangeEventArgs e)
      {
        base.OnRowDeleting(e);
        if (this.appSettingsRowDeletingEvent == null)
          return;
        this.appSettingsRowDeletingEvent(this, new Config.appSettingsRowChangeEvent((Config.appSettingsRow) e.Row, e.Action));
      }

      /// <summary>
      /// Removes the row outright instead of marking it deleted.
      /// </summary>
      public void RemoveappSettingsRow(Config.appSettingsRow row)
      {
        this.Rows.Remove(row);
      }
    }

    /// <summary>
    /// Typed appSettings row. Its only members navigate to the parent Moudule row or to the child
    /// add rows.
    /// </summary>
    [DebuggerStepThrough]
    public class appSettingsRow : DataRow
    {
      private Config.appSettingsDataTable tableappSettings;

      internal appSettingsRow(DataRowBuilder rb)
        : base(rb)
      {
        this.tableappSettings = (Config.appSettingsDataTable) this.Table;
      }

      /// <summary>
      /// Reads or sets the parent through the named relation. Setting it copies the new parent's
      /// Moudule_Id into this row.
      /// </summary>
      public Config.MouduleRow MouduleRow
      {
        get
        {
          return (Config.MouduleRow) this.GetParentRow(this.Table.ParentRelations["Moudule_appSettings"]);
        }
        set
        {
          this.SetParentRow(value, this.Table.ParentRelations["Moudule_appSettings"]);
        }
      }

      /// <summary>
      /// Returns this row's add children as a typed array; the relation named appSettings_add must
      /// exist in the set.
      /// </summary>
      public Config.addRow[] GetaddRows()
      {
        return (Config.addRow[]) this.GetChildRows(this.Table.ChildRelations["appSettings_add"]);
      }
    }

    /// <summary>
    /// Immutable event data for appSettings rows.
    /// </summary>
    [DebuggerStepThrough]
    public class appSettingsRowChangeEvent : EventArgs
    {
      private Config.appSettingsRow eventRow;
      private DataRowAction eventAction;

      public appSettingsRowChangeEvent(Config.appSettingsRow row, DataRowAction action)
      {
        this.eventRow = row;
        this.eventAction = action;
      }

      public Config.appSettingsRow Row
      {
        get
        {
          return this.eventRow;
        }
      }

      public DataRowAction Action
      {
        get
        {
          return this.eventAction;
        }
      }
    }

    /// <summary>
    /// Typed table for add rows. Idflag, key and value are XML attributes, and the hidden
    /// appSettings_Id column links each row to its parent.
    /// </summary>
    [DebuggerStepThrough]
    public class addDataTable : DataTable, IEnumerable
    {
      private DataColumn columnIdflag;
      private DataColumn columnkey;
      private DataColumn columnvalue;
      private DataColumn columnappSettings_Id;
      private Config.addRowChangeEventHandler addRowChangedEvent;
      private Config.addRowChangeEventHandler addRowChangingEvent;
      private Config.addRowChangeEventHandler addRowDeletedEvent;
      private Config.addRowChangeEventHandler addRowDeletingEvent;

      internal addDataTable()
        : base("add")
      {
        this.InitClass();
      }

      /// <summary>
      /// Copies table-level properties only; the columns come later from Merge.
      /// </summary>
      internal addDataTable(DataTable table)
        : base(table.TableName)
      {
        if (table.CaseSensitive != table.DataSet.CaseSensitive)
          this.CaseSensitive = table.CaseSensitive;
        if (table.Locale.ToString() != table.DataSet.Locale.ToString())
          this.Locale = table.Locale;
        if (table.Namespace != table.DataSet.Namespace)
          this.Namespace = table.Namespace;
        this.Prefix = table.Prefix;
        this.MinimumCapacity = table.MinimumCapacity;
        this.DisplayExpression = table.DisplayExpression;
      }

      /// <summary>
      /// Includes rows marked deleted that have not yet been accepted.
      /// </summary>
      [Browsable(false)]
      public int Count
      {
        get
        {
          return this.Rows.Count;
        }
      }

      /// <summary>
      /// Internal column accessors bound by InitClass or InitVars. Each is null if that column is
      /// absent.
      /// </summary>
      internal DataColumn IdflagColumn
      {
        get
        {
          return this.columnIdflag;
        }
      }

      internal DataColumn keyColumn
      {
        get
        {
          return this.columnkey;
        }
      }

      internal DataColumn valueColumn
      {
        get
        {
          return this.columnvalue;
        }
      }

      internal DataColumn appSettings_IdColumn
      {
        get
        {
          return this.columnappSettings_Id;
        }
      }

      /// <summary>
      /// The cast relies on NewRowFromBuilder creating every row in this table as an addRow.
      /// </summary>
      public Config.addRow this[int index]
      {
        get
        {
          return (Config.addRow) this.Rows[index];
        }
      }

      /// <summary>
      /// Synchronized accessors, as for the other typed tables.
      /// </summary>
      public event Config.addRowChangeEventHandler addRowChanged
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.addRowChangedEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.addRowChangedEvent -= value;
        }
      }

      public event Config.addRowChangeEventHandler addRowChanging
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.addRowChangingEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.addRowChangingEvent -= value;
        }
      }

      public event Config.addRowChangeEventHandler addRowDeleted
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.addRowDeletedEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.addRowDeletedEvent -= value;
        }
      }

      public event Config.addRowChangeEventHandler addRowDeleting
      {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
          this.addRowDeletingEvent += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
          this.addRowDeletingEvent -= value;
        }
      }

      public void AddaddRow(Config.addRow row)
      {
        this.Rows.Add(row);
      }

      /// <summary>
      /// The parent must already be in the appSettings table, because the foreign key check
      /// requires its id to exist.
      /// </summary>
      public Config.addRow AddaddRow(string Idflag, string key, string value, Config.appSettingsRow parentappSettingsRowByappSettings_add)
      {
        Config.addRow row = (Config.addRow) this.NewRow();
        // Order must match the columns Idflag, key, value, appSettings_Id. The last value is the
        // parent's column 0, which is its appSettings_Id. For example, a parent with id 3 gives
        // the new row appSettings_Id 3.
        row.ItemArray = new object[4]
        {
          Idflag,
          key,
          value,
          parentappSettingsRowByappSettings_add[0]
        };
        this.Rows.Add(row);
        return row;
      }

      /// <summary>
      /// Yields untyped rows that can be cast to addRow.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
        return this.Rows.GetEnumerator();
      }

      /// <summary>
      /// Rebinds the column fields to the cloned columns.
      /// </summary>
      public override DataTable Clone()
      {
        Config.addDataTable addDataTable = (Config.addDataTable) base.Clone();
        addDataTable.InitVars();
        return addDataTable;
      }

      protected override DataTable CreateInstance()
      {
        return new Config.addDataTable();
      }

      /// <summary>
      /// Rebinds the four columns by name after a schema has been merged in.
      /// </summary>
      internal void InitVars()
      {
        this.columnIdflag = this.Columns["Idflag"];
        this.columnkey = this.Columns["key"];
        this.columnvalue = this.Columns["value"];
        this.columnappSettings_Id = this.Columns["appSettings_Id"];
      }

      /// <summary>
      /// Attribute mapping makes Idflag, key and value XML attributes of each add element. The
      /// table has no key or unique constraint, so duplicate key values are accepted and rows
      /// cannot be found by key.
      /// </summary>
      private void InitClass()
      {
        this.columnIdflag = new DataColumn("Idflag", typeof (string), null, MappingType.Attribute);
        this.Columns.Add(this.columnIdflag);
        this.columnkey = new DataColumn("key", typeof (string), null, MappingType.Attribute);
        this.Columns.Add(this.columnkey);
        this.columnvalue = new DataColumn("value", typeof (string), null, MappingType.Attribute);
        this.Columns.Add(this.columnvalue);
        this.columnappSettings_Id = new DataColumn("appSettings_Id", typeof (int), null, MappingType.Hidden);
        this.Columns.Add(this.columnappSettings_Id);
        // An empty namespace keeps the attributes unqualified in XML output.
        this.columnIdflag.Namespace = "";
        this.columnkey.Namespace = "";
        this.columnvalue.Namespace = "";
      }

      /// <summary>
      /// Returns a detached row; it still needs a parent id before it can be added.
      /// </summary>
      public Config.addRow NewaddRow()
      {
        return (Config.addRow) this.NewRow();
      }

      protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
      {
        return new Config.addRow(builder);
      }

      protected override Type GetRowType()
      {
        return typeof (Config.addRow);
      }

      /// <summary>
      /// Base event first, then the typed event if anyone subscribed.
      /// </summary>
      protected override void OnRowChanged(DataRowChangeEventArgs e)
      {
        base.OnRowChanged(e);
        if (this.addRowChangedEvent == null)
          return;
        this.addRowChangedEvent(this, new Config.addRowChangeEvent((Config.addRow) e.Row, e.Action));
      }

      protected override void OnRowChanging(DataRowChangeEventArgs e)
      {
        base.OnRowChanging(e);
        if (this.addRowChangingEvent == null)
          return;
        this.addRowChangingEvent(this, new Config.addRowChangeEvent((Config.addRow) e.Row, e.Action));
      }

      protected override void OnRowDeleted(DataRowChangeEventArgs e)
      {
        base.OnRowDeleted(e);
        if (this.addRowDeletedEvent == null)
          return;
        this.addRowDeletedEvent(this, new Config.addRowChangeEvent((Config.addRow) e.Row, e.Action));
      }

      protected override void OnRowDeleting(DataRowChangeEventArgs e)
      {
        base.OnRowDeleting(e);
        if (this.addRowDeletingEvent == null)
          return;
        this.addRowDeletingEvent(this, new Config.addRowChangeEvent((Config.addRow) e.Row, e.Action));
      }

      /// <summary>
      /// Removes the row outright instead of marking it deleted.
      /// </summary>
      public void RemoveaddRow(Config.addRow row)
      {
        this.Rows.Remove(row);
      }
    }

    /// <summary>
    /// Typed add row. Its string properties throw StrongTypingException when read while null, so
    /// check the matching IsNull method first.
    /// </summary>
    [DebuggerStepThrough]
    public class addRow : DataRow
    {
      /// <summary>
      /// Cached owning table, used to reach the column fields.
      /// </summary>
      private Config.addDataTable tableadd;

      internal addRow(DataRowBuilder rb)
        : base(rb)
      {
        this.tableadd = (Config.addDataTable) this.Table;
      }

      public string Idflag
      {
        get
        {
          try
          {
            return (string) this[this.tableadd.IdflagColumn];
          }
          catch (InvalidCastException ex)
          {
            throw new StrongTypingException("", ex);
          }
        }
        set
        {
          this[this.tableadd.IdflagColumn] = value;
        }
      }

      public string key
      {
        get
        {
          try
          {
            return (string) this[this.tableadd.keyColumn];
          }
          catch (InvalidCastException ex)
          {
            throw new StrongTypingException("", ex);
          }
        }
        set
        {
          this[this.tableadd.keyColumn] = value;
        }
      }

      /// <summary>
      /// Inside the setter, the keyword value is the incoming value, not this property, so the
      /// assignment stores the argument.
      /// </summary>
      public string value
      {
        get
        {
          try
          {
            return (string) this[this.tableadd.valueColumn];
          }
          catch (InvalidCastException ex)
          {
            throw new StrongTypingException("", ex);
          }
        }
        set
        {
          this[this.tableadd.valueColumn] = value;
        }
      }

      /// <summary>
      /// Gets or sets the parent appSettings row through the named relation. Setting it rewrites
      /// this row's appSettings_Id.
      /// </summary>
      public Config.appSettingsRow appSettingsRow
      {
        get
        {
          return (Config.appSettingsRow) this.GetParentRow(this.Table.ParentRelations["appSettings_add"]);
        }
        set
        {
          this.SetParentRow(value, this.Table.ParentRelations["appSettings_add"]);
        }
      }

      /// <summary>
      /// Check before reading Idflag to avoid the exception thrown for DBNull.
      /// </summary>
      public bool IsIdflagNull()
      {
        return this.IsNull(this.tableadd.IdflagColumn);
      }

      public void SetIdflagNull()
      {
        this[this.tableadd.IdflagColumn] = Convert.DBNull;
      }

      /// <summary>
      /// Check before reading key.
      /// </summary>
      public bool IskeyNull()
      {
        return this.IsNull(this.tableadd.keyColumn);
      }

      public void SetkeyNull()
      {
        this[this.tableadd.keyColumn] = Convert.DBNull;
      }

      /// <summary>
      /// Check before reading value.
      /// </summary>
      public bool IsvalueNull()
      {
        return this.IsNull(this.tableadd.valueColumn);
      }

      public void SetvalueNull()
      {
        this[this.tableadd.valueColumn] = Convert.DBNull;
      }
    }

    /// <summary>
    /// Immutable event data for add rows.
    /// </summary>
    [DebuggerStepThrough]
    public class addRowChangeEvent : EventArgs
    {
      private Config.addRow eventRow;
      private DataRowAction eventAction;

      public addRowChangeEvent(Config.addRow row, DataRowAction action)
      {
        this.eventRow = row;
        this.eventAction = action;
      }

      public Config.addRow Row
      {
        get
        {
          return this.eventRow;
        }
      }

      public DataRowAction Action
      {
        get
        {
          return this.eventAction;
        }
      }
    }

    /// <summary>
    /// Handler signatures for the typed row events. Each receives the raising table as sender.
    /// </summary>
    public delegate void MouduleRowChangeEventHandler(object sender, Config.MouduleRowChangeEvent e);

    public delegate void addRowChangeEventHandler(object sender, Config.addRowChangeEvent e);

    public delegate void appSettingsRowChangeEventHandler(object sender, Config.appSettingsRowChangeEvent e);
  }
}
