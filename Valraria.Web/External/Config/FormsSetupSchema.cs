using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Valraria.External.Config
{
    [Serializable]
    [XmlRoot("FormsSetupSchema")]
    [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [XmlSchemaProvider("GetTypedDataSetSchema")]
    [HelpKeyword("vs.data.DataSet")]
    public class FormsSetupSchema : DataSet
    {
        private formsDataTable tableforms;
        private formDataTable tableform;
        private parametersDataTable tableparameters;
        private columnDataTable tablecolumn;
        private blockDataTable tableblock;
        private fieldDataTable tablefield;
        private DataRelation relationforms_form;
        private DataRelation relationform_parameters;
        private DataRelation relationform_column;
        private DataRelation relationcolumn_block;
        private DataRelation relationblock_field;
        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        [DebuggerNonUserCode]
        public FormsSetupSchema()
        {
            this.BeginInit();
            this.InitClass();
            CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }

        [DebuggerNonUserCode]
        protected FormsSetupSchema(SerializationInfo info, StreamingContext context)
            : base(info, context, false)
        {
            if (this.IsBinarySerialized(info, context))
            {
                this.InitVars(false);
                CollectionChangeEventHandler binaryHandler = new CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += binaryHandler;
                this.Relations.CollectionChanged += binaryHandler;
                return;
            }
            string strSchema = (string)info.GetValue("XmlSchema", typeof(string));
            if (this.DetermineSchemaSerializationMode(info, context) == SchemaSerializationMode.IncludeSchema)
            {
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(new XmlTextReader(new StringReader(strSchema)) { XmlResolver = null });
                if (ds.Tables["forms"] != null)
                {
                    base.Tables.Add(new formsDataTable(ds.Tables["forms"]));
                }
                if (ds.Tables["form"] != null)
                {
                    base.Tables.Add(new formDataTable(ds.Tables["form"]));
                }
                if (ds.Tables["parameters"] != null)
                {
                    base.Tables.Add(new parametersDataTable(ds.Tables["parameters"]));
                }
                if (ds.Tables["column"] != null)
                {
                    base.Tables.Add(new columnDataTable(ds.Tables["column"]));
                }
                if (ds.Tables["block"] != null)
                {
                    base.Tables.Add(new blockDataTable(ds.Tables["block"]));
                }
                if (ds.Tables["field"] != null)
                {
                    base.Tables.Add(new fieldDataTable(ds.Tables["field"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, MissingSchemaAction.Add);
                this.InitVars();
            }
            else
            {
                this.ReadXmlSchema(new XmlTextReader(new StringReader(strSchema)) { XmlResolver = null });
            }
            this.GetSerializationData(info, context);
            CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DebuggerNonUserCode]
        public formsDataTable forms
        {
            get { return this.tableforms; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [DebuggerNonUserCode]
        public formDataTable form
        {
            get { return this.tableform; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [DebuggerNonUserCode]
        public parametersDataTable parameters
        {
            get { return this.tableparameters; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [DebuggerNonUserCode]
        public columnDataTable column
        {
            get { return this.tablecolumn; }
        }

        [DebuggerNonUserCode]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public blockDataTable block
        {
            get { return this.tableblock; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DebuggerNonUserCode]
        public fieldDataTable @field
        {
            get { return this.tablefield; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DebuggerNonUserCode]
        [Browsable(true)]
        public override SchemaSerializationMode SchemaSerializationMode
        {
            get { return this._schemaSerializationMode; }
            set { this._schemaSerializationMode = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DebuggerNonUserCode]
        public new DataTableCollection Tables
        {
            get { return base.Tables; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DebuggerNonUserCode]
        public new DataRelationCollection Relations
        {
            get { return base.Relations; }
        }

        [DebuggerNonUserCode]
        protected override void InitializeDerivedDataSet()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [DebuggerNonUserCode]
        public override DataSet Clone()
        {
            FormsSetupSchema cln = (FormsSetupSchema)base.Clone();
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        [DebuggerNonUserCode]
        protected override bool ShouldSerializeTables()
        {
            return false;
        }

        [DebuggerNonUserCode]
        protected override bool ShouldSerializeRelations()
        {
            return false;
        }

        [DebuggerNonUserCode]
        protected override void ReadXmlSerializable(XmlReader reader)
        {
            if (this.DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema)
            {
                this.Reset();
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                if (ds.Tables["forms"] != null)
                {
                    base.Tables.Add(new formsDataTable(ds.Tables["forms"]));
                }
                if (ds.Tables["form"] != null)
                {
                    base.Tables.Add(new formDataTable(ds.Tables["form"]));
                }
                if (ds.Tables["parameters"] != null)
                {
                    base.Tables.Add(new parametersDataTable(ds.Tables["parameters"]));
                }
                if (ds.Tables["column"] != null)
                {
                    base.Tables.Add(new columnDataTable(ds.Tables["column"]));
                }
                if (ds.Tables["block"] != null)
                {
                    base.Tables.Add(new blockDataTable(ds.Tables["block"]));
                }
                if (ds.Tables["field"] != null)
                {
                    base.Tables.Add(new fieldDataTable(ds.Tables["field"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, MissingSchemaAction.Add);
                this.InitVars();
                return;
            }
            this.ReadXml(reader);
            this.InitVars();
        }

        [DebuggerNonUserCode]
        protected override XmlSchema GetSchemaSerializable()
        {
            MemoryStream stream = new MemoryStream();
            this.WriteXmlSchema(new XmlTextWriter(stream, null));
            stream.Position = 0;
            return XmlSchema.Read(new XmlTextReader(stream), null);
        }

        [DebuggerNonUserCode]
        internal void InitVars()
        {
            this.InitVars(true);
        }

        [DebuggerNonUserCode]
        internal void InitVars(bool initTable)
        {
            this.tableforms = (formsDataTable)base.Tables["forms"];
            if (initTable && this.tableforms != null)
            {
                this.tableforms.InitVars();
            }
            this.tableform = (formDataTable)base.Tables["form"];
            if (initTable && this.tableform != null)
            {
                this.tableform.InitVars();
            }
            this.tableparameters = (parametersDataTable)base.Tables["parameters"];
            if (initTable && this.tableparameters != null)
            {
                this.tableparameters.InitVars();
            }
            this.tablecolumn = (columnDataTable)base.Tables["column"];
            if (initTable && this.tablecolumn != null)
            {
                this.tablecolumn.InitVars();
            }
            this.tableblock = (blockDataTable)base.Tables["block"];
            if (initTable && this.tableblock != null)
            {
                this.tableblock.InitVars();
            }
            this.tablefield = (fieldDataTable)base.Tables["field"];
            if (initTable && this.tablefield != null)
            {
                this.tablefield.InitVars();
            }
            this.relationforms_form = this.Relations["forms_form"];
            this.relationform_parameters = this.Relations["form_parameters"];
            this.relationform_column = this.Relations["form_column"];
            this.relationcolumn_block = this.Relations["column_block"];
            this.relationblock_field = this.Relations["block_field"];
        }

        [DebuggerNonUserCode]
        private void InitClass()
        {
            this.DataSetName = "FormsSetupSchema";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/FormsSetupSchema.xsd";
            this.Locale = new CultureInfo("");
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tableforms = new formsDataTable();
            base.Tables.Add(this.tableforms);
            this.tableform = new formDataTable();
            base.Tables.Add(this.tableform);
            this.tableparameters = new parametersDataTable();
            base.Tables.Add(this.tableparameters);
            this.tablecolumn = new columnDataTable();
            base.Tables.Add(this.tablecolumn);
            this.tableblock = new blockDataTable();
            base.Tables.Add(this.tableblock);
            this.tablefield = new fieldDataTable();
            base.Tables.Add(this.tablefield);

            ForeignKeyConstraint fkc;
            fkc = new ForeignKeyConstraint("forms_form", new DataColumn[] { this.tableforms.forms_IdColumn }, new DataColumn[] { this.tableform.forms_IdColumn });
            this.tableform.Constraints.Add(fkc);
            fkc.AcceptRejectRule = AcceptRejectRule.None;
            fkc.DeleteRule = Rule.Cascade;
            fkc.UpdateRule = Rule.Cascade;
            fkc = new ForeignKeyConstraint("form_parameters", new DataColumn[] { this.tableform.form_IdColumn }, new DataColumn[] { this.tableparameters.form_IdColumn });
            this.tableparameters.Constraints.Add(fkc);
            fkc.AcceptRejectRule = AcceptRejectRule.None;
            fkc.DeleteRule = Rule.Cascade;
            fkc.UpdateRule = Rule.Cascade;
            fkc = new ForeignKeyConstraint("form_column", new DataColumn[] { this.tableform.form_IdColumn }, new DataColumn[] { this.tablecolumn.form_IdColumn });
            this.tablecolumn.Constraints.Add(fkc);
            fkc.AcceptRejectRule = AcceptRejectRule.None;
            fkc.DeleteRule = Rule.Cascade;
            fkc.UpdateRule = Rule.Cascade;
            fkc = new ForeignKeyConstraint("column_block", new DataColumn[] { this.tablecolumn.column_IdColumn }, new DataColumn[] { this.tableblock.column_IdColumn });
            this.tableblock.Constraints.Add(fkc);
            fkc.AcceptRejectRule = AcceptRejectRule.None;
            fkc.DeleteRule = Rule.Cascade;
            fkc.UpdateRule = Rule.Cascade;
            fkc = new ForeignKeyConstraint("block_field", new DataColumn[] { this.tableblock.block_IdColumn }, new DataColumn[] { this.tablefield.block_IdColumn });
            this.tablefield.Constraints.Add(fkc);
            fkc.AcceptRejectRule = AcceptRejectRule.None;
            fkc.DeleteRule = Rule.Cascade;
            fkc.UpdateRule = Rule.Cascade;

            this.relationforms_form = new DataRelation("forms_form", new DataColumn[] { this.tableforms.forms_IdColumn }, new DataColumn[] { this.tableform.forms_IdColumn }, false);
            this.relationforms_form.Nested = true;
            this.Relations.Add(this.relationforms_form);
            this.relationform_parameters = new DataRelation("form_parameters", new DataColumn[] { this.tableform.form_IdColumn }, new DataColumn[] { this.tableparameters.form_IdColumn }, false);
            this.relationform_parameters.Nested = true;
            this.Relations.Add(this.relationform_parameters);
            this.relationform_column = new DataRelation("form_column", new DataColumn[] { this.tableform.form_IdColumn }, new DataColumn[] { this.tablecolumn.form_IdColumn }, false);
            this.relationform_column.Nested = true;
            this.Relations.Add(this.relationform_column);
            this.relationcolumn_block = new DataRelation("column_block", new DataColumn[] { this.tablecolumn.column_IdColumn }, new DataColumn[] { this.tableblock.column_IdColumn }, false);
            this.relationcolumn_block.Nested = true;
            this.Relations.Add(this.relationcolumn_block);
            this.relationblock_field = new DataRelation("block_field", new DataColumn[] { this.tableblock.block_IdColumn }, new DataColumn[] { this.tablefield.block_IdColumn }, false);
            this.relationblock_field.Nested = true;
            this.Relations.Add(this.relationblock_field);
        }

        [DebuggerNonUserCode]
        private bool ShouldSerializeforms()
        {
            return false;
        }

        [DebuggerNonUserCode]
        private bool ShouldSerializeform()
        {
            return false;
        }

        [DebuggerNonUserCode]
        private bool ShouldSerializeparameters()
        {
            return false;
        }

        [DebuggerNonUserCode]
        private bool ShouldSerializecolumn()
        {
            return false;
        }

        [DebuggerNonUserCode]
        private bool ShouldSerializeblock()
        {
            return false;
        }

        [DebuggerNonUserCode]
        private bool ShouldSerializefield()
        {
            return false;
        }

        [DebuggerNonUserCode]
        private void SchemaChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Remove)
            {
                this.InitVars();
            }
        }

        [DebuggerNonUserCode]
        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs)
        {
            FormsSetupSchema ds = new FormsSetupSchema();
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            XmlSchemaAny any = new XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace) && SchemaAlreadyAdded(xs, dsSchema))
            {
                return type;
            }
            xs.Add(dsSchema);
            return type;
        }

        [DebuggerNonUserCode]
        internal static XmlSchemaComplexType BuildTypedTableSchema(XmlSchemaSet xs, string tableTypeName)
        {
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            FormsSetupSchema ds = new FormsSetupSchema();
            XmlSchemaAny any1 = new XmlSchemaAny();
            any1.Namespace = "http://www.w3.org/2001/XMLSchema";
            any1.MinOccurs = 0m;
            any1.MaxOccurs = decimal.MaxValue;
            any1.ProcessContents = XmlSchemaContentProcessing.Lax;
            sequence.Items.Add(any1);
            XmlSchemaAny any2 = new XmlSchemaAny();
            any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
            any2.MinOccurs = 1m;
            any2.ProcessContents = XmlSchemaContentProcessing.Lax;
            sequence.Items.Add(any2);
            XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
            attribute1.Name = "namespace";
            attribute1.FixedValue = ds.Namespace;
            type.Attributes.Add(attribute1);
            XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
            attribute2.Name = "tableTypeName";
            attribute2.FixedValue = tableTypeName;
            type.Attributes.Add(attribute2);
            type.Particle = sequence;
            XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace) && SchemaAlreadyAdded(xs, dsSchema))
            {
                return type;
            }
            xs.Add(dsSchema);
            return type;
        }

        [DebuggerNonUserCode]
        private static bool SchemaAlreadyAdded(XmlSchemaSet xs, XmlSchema dsSchema)
        {
            MemoryStream s1 = new MemoryStream();
            MemoryStream s2 = new MemoryStream();
            try
            {
                dsSchema.Write(s1);
                foreach (XmlSchema schema in xs.Schemas(dsSchema.TargetNamespace))
                {
                    s2.SetLength(0);
                    schema.Write(s2);
                    if (s1.Length == s2.Length)
                    {
                        s1.Position = 0;
                        s2.Position = 0;
                        while (s1.Position != s1.Length && s1.ReadByte() == s2.ReadByte())
                        {
                        }
                        if (s1.Position == s1.Length)
                        {
                            return true;
                        }
                    }
                }
            }
            finally
            {
                s1.Close();
                s2.Close();
            }
            return false;
        }

        [Serializable]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public class formsDataTable : TypedTableBase<formsRow>
        {
            private DataColumn columnforms_Id;

            [DebuggerNonUserCode]
            public formsDataTable()
            {
                this.TableName = "forms";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal formsDataTable(DataTable table)
            {
                this.TableName = table.TableName;
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    this.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode]
            protected formsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            [DebuggerNonUserCode]
            public DataColumn forms_IdColumn
            {
                get { return this.columnforms_Id; }
            }

            [Browsable(false)]
            [DebuggerNonUserCode]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            [DebuggerNonUserCode]
            public formsRow this[int index]
            {
                get { return (formsRow)this.Rows[index]; }
            }

            public event formsRowChangeEventHandler formsRowChanging;

            public event formsRowChangeEventHandler formsRowChanged;

            public event formsRowChangeEventHandler formsRowDeleting;

            public event formsRowChangeEventHandler formsRowDeleted;

            [DebuggerNonUserCode]
            public void AddformsRow(formsRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode]
            public formsRow AddformsRow()
            {
                formsRow rowformsRow = (formsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null };
                rowformsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowformsRow);
                return rowformsRow;
            }

            [DebuggerNonUserCode]
            public override DataTable Clone()
            {
                formsDataTable cln = (formsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance()
            {
                return new formsDataTable();
            }

            [DebuggerNonUserCode]
            internal void InitVars()
            {
                this.columnforms_Id = this.Columns["forms_Id"];
            }

            [DebuggerNonUserCode]
            private void InitClass()
            {
                this.columnforms_Id = new DataColumn("forms_Id", typeof(int), null, MappingType.Hidden);
                this.Columns.Add(this.columnforms_Id);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnforms_Id }, true));
                this.columnforms_Id.AutoIncrement = true;
                this.columnforms_Id.AllowDBNull = false;
                this.columnforms_Id.Unique = true;
            }

            [DebuggerNonUserCode]
            public formsRow NewformsRow()
            {
                return (formsRow)this.NewRow();
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new formsRow(builder);
            }

            [DebuggerNonUserCode]
            protected override Type GetRowType()
            {
                return typeof(formsRow);
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.formsRowChanged != null)
                {
                    this.formsRowChanged(this, new formsRowChangeEvent((formsRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.formsRowChanging != null)
                {
                    this.formsRowChanging(this, new formsRowChangeEvent((formsRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.formsRowDeleted != null)
                {
                    this.formsRowDeleted(this, new formsRowChangeEvent((formsRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.formsRowDeleting != null)
                {
                    this.formsRowDeleting(this, new formsRowChangeEvent((formsRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemoveformsRow(formsRow row)
            {
                this.Rows.Remove(row);
            }

            [DebuggerNonUserCode]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                return BuildTypedTableSchema(xs, "formsDataTable");
            }
        }

        [Serializable]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public class formDataTable : TypedTableBase<formRow>
        {
            private DataColumn columnobjecttype;
            private DataColumn columntitle;
            private DataColumn columnform_Id;
            private DataColumn columnforms_Id;

            [DebuggerNonUserCode]
            public formDataTable()
            {
                this.TableName = "form";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal formDataTable(DataTable table)
            {
                this.TableName = table.TableName;
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    this.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode]
            protected formDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            [DebuggerNonUserCode]
            public DataColumn objecttypeColumn
            {
                get { return this.columnobjecttype; }
            }

            [DebuggerNonUserCode]
            public DataColumn titleColumn
            {
                get { return this.columntitle; }
            }

            [DebuggerNonUserCode]
            public DataColumn form_IdColumn
            {
                get { return this.columnform_Id; }
            }

            [DebuggerNonUserCode]
            public DataColumn forms_IdColumn
            {
                get { return this.columnforms_Id; }
            }

            [DebuggerNonUserCode]
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            [DebuggerNonUserCode]
            public formRow this[int index]
            {
                get { return (formRow)this.Rows[index]; }
            }

            public event formRowChangeEventHandler formRowChanging;

            public event formRowChangeEventHandler formRowChanged;

            public event formRowChangeEventHandler formRowDeleting;

            public event formRowChangeEventHandler formRowDeleted;

            [DebuggerNonUserCode]
            public void AddformRow(formRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode]
            public formRow AddformRow(string objecttype, string title, formsRow parentformsRowByforms_form)
            {
                formRow rowformRow = (formRow)this.NewRow();
                object[] columnValuesArray = new object[] { objecttype, title, null, null };
                if (parentformsRowByforms_form != null)
                {
                    columnValuesArray[3] = parentformsRowByforms_form[0];
                }
                rowformRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowformRow);
                return rowformRow;
            }

            [DebuggerNonUserCode]
            public override DataTable Clone()
            {
                formDataTable cln = (formDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance()
            {
                return new formDataTable();
            }

            [DebuggerNonUserCode]
            internal void InitVars()
            {
                this.columnobjecttype = this.Columns["objecttype"];
                this.columntitle = this.Columns["title"];
                this.columnform_Id = this.Columns["form_Id"];
                this.columnforms_Id = this.Columns["forms_Id"];
            }

            [DebuggerNonUserCode]
            private void InitClass()
            {
                this.columnobjecttype = new DataColumn("objecttype", typeof(string), null, MappingType.Attribute);
                this.Columns.Add(this.columnobjecttype);
                this.columntitle = new DataColumn("title", typeof(string), null, MappingType.Attribute);
                this.Columns.Add(this.columntitle);
                this.columnform_Id = new DataColumn("form_Id", typeof(int), null, MappingType.Hidden);
                this.Columns.Add(this.columnform_Id);
                this.columnforms_Id = new DataColumn("forms_Id", typeof(int), null, MappingType.Hidden);
                this.Columns.Add(this.columnforms_Id);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnform_Id }, true));
                this.columnobjecttype.Namespace = "";
                this.columntitle.Namespace = "";
                this.columnform_Id.AutoIncrement = true;
                this.columnform_Id.AllowDBNull = false;
                this.columnform_Id.Unique = true;
            }

            [DebuggerNonUserCode]
            public formRow NewformRow()
            {
                return (formRow)this.NewRow();
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new formRow(builder);
            }

            [DebuggerNonUserCode]
            protected override Type GetRowType()
            {
                return typeof(formRow);
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.formRowChanged != null)
                {
                    this.formRowChanged(this, new formRowChangeEvent((formRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.formRowChanging != null)
                {
                    this.formRowChanging(this, new formRowChangeEvent((formRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.formRowDeleted != null)
                {
                    this.formRowDeleted(this, new formRowChangeEvent((formRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.formRowDeleting != null)
                {
                    this.formRowDeleting(this, new formRowChangeEvent((formRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemoveformRow(formRow row)
            {
                this.Rows.Remove(row);
            }

            [DebuggerNonUserCode]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                return BuildTypedTableSchema(xs, "formDataTable");
            }
        }

        [Serializable]
        [XmlSchemaProvider("GetTypedTableSchema")]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class parametersDataTable : TypedTableBase<parametersRow>
        {
            private DataColumn columnparameter;
            private DataColumn columnform_Id;

            [DebuggerNonUserCode]
            public parametersDataTable()
            {
                this.TableName = "parameters";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal parametersDataTable(DataTable table)
            {
                this.TableName = table.TableName;
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    this.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode]
            protected parametersDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            [DebuggerNonUserCode]
            public DataColumn parameterColumn
            {
                get { return this.columnparameter; }
            }

            [DebuggerNonUserCode]
            public DataColumn form_IdColumn
            {
                get { return this.columnform_Id; }
            }

            [Browsable(false)]
            [DebuggerNonUserCode]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            [DebuggerNonUserCode]
            public parametersRow this[int index]
            {
                get { return (parametersRow)this.Rows[index]; }
            }

            public event parametersRowChangeEventHandler parametersRowChanging;

            public event parametersRowChangeEventHandler parametersRowChanged;

            public event parametersRowChangeEventHandler parametersRowDeleting;

            public event parametersRowChangeEventHandler parametersRowDeleted;

            [DebuggerNonUserCode]
            public void AddparametersRow(parametersRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode]
            public parametersRow AddparametersRow(string parameter, formRow parentformRowByform_parameters)
            {
                parametersRow rowparametersRow = (parametersRow)this.NewRow();
                object[] columnValuesArray = new object[] { parameter, null };
                if (parentformRowByform_parameters != null)
                {
                    columnValuesArray[1] = parentformRowByform_parameters[2];
                }
                rowparametersRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowparametersRow);
                return rowparametersRow;
            }

            [DebuggerNonUserCode]
            public override DataTable Clone()
            {
                parametersDataTable cln = (parametersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance()
            {
                return new parametersDataTable();
            }

            [DebuggerNonUserCode]
            internal void InitVars()
            {
                this.columnparameter = this.Columns["parameter"];
                this.columnform_Id = this.Columns["form_Id"];
            }

            [DebuggerNonUserCode]
            private void InitClass()
            {
                this.columnparameter = new DataColumn("parameter", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnparameter);
                this.columnform_Id = new DataColumn("form_Id", typeof(int), null, MappingType.Hidden);
                this.Columns.Add(this.columnform_Id);
                this.columnparameter.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public parametersRow NewparametersRow()
            {
                return (parametersRow)this.NewRow();
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new parametersRow(builder);
            }

            [DebuggerNonUserCode]
            protected override Type GetRowType()
            {
                return typeof(parametersRow);
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.parametersRowChanged != null)
                {
                    this.parametersRowChanged(this, new parametersRowChangeEvent((parametersRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.parametersRowChanging != null)
                {
                    this.parametersRowChanging(this, new parametersRowChangeEvent((parametersRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.parametersRowDeleted != null)
                {
                    this.parametersRowDeleted(this, new parametersRowChangeEvent((parametersRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.parametersRowDeleting != null)
                {
                    this.parametersRowDeleting(this, new parametersRowChangeEvent((parametersRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemoveparametersRow(parametersRow row)
            {
                this.Rows.Remove(row);
            }

            [DebuggerNonUserCode]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                return BuildTypedTableSchema(xs, "parametersDataTable");
            }
        }

        [Serializable]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public class columnDataTable : TypedTableBase<columnRow>
        {
            private DataColumn columncolumn_Id;
            private DataColumn columnform_Id;

            [DebuggerNonUserCode]
            public columnDataTable()
            {
                this.TableName = "column";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal columnDataTable(DataTable table)
            {
                this.TableName = table.TableName;
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    this.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode]
            protected columnDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            [DebuggerNonUserCode]
            public DataColumn column_IdColumn
            {
                get { return this.columncolumn_Id; }
            }

            [DebuggerNonUserCode]
            public DataColumn form_IdColumn
            {
                get { return this.columnform_Id; }
            }

            [Browsable(false)]
            [DebuggerNonUserCode]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            [DebuggerNonUserCode]
            public columnRow this[int index]
            {
                get { return (columnRow)this.Rows[index]; }
            }

            public event columnRowChangeEventHandler columnRowChanging;

            public event columnRowChangeEventHandler columnRowChanged;

            public event columnRowChangeEventHandler columnRowDeleting;

            public event columnRowChangeEventHandler columnRowDeleted;

            [DebuggerNonUserCode]
            public void AddcolumnRow(columnRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode]
            public columnRow AddcolumnRow(formRow parentformRowByform_column)
            {
                columnRow rowcolumnRow = (columnRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null };
                if (parentformRowByform_column != null)
                {
                    columnValuesArray[1] = parentformRowByform_column[2];
                }
                rowcolumnRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowcolumnRow);
                return rowcolumnRow;
            }

            [DebuggerNonUserCode]
            public override DataTable Clone()
            {
                columnDataTable cln = (columnDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance()
            {
                return new columnDataTable();
            }

            [DebuggerNonUserCode]
            internal void InitVars()
            {
                this.columncolumn_Id = this.Columns["column_Id"];
                this.columnform_Id = this.Columns["form_Id"];
            }

            [DebuggerNonUserCode]
            private void InitClass()
            {
                this.columncolumn_Id = new DataColumn("column_Id", typeof(int), null, MappingType.Hidden);
                this.Columns.Add(this.columncolumn_Id);
                this.columnform_Id = new DataColumn("form_Id", typeof(int), null, MappingType.Hidden);
                this.Columns.Add(this.columnform_Id);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columncolumn_Id }, true));
                this.columncolumn_Id.AutoIncrement = true;
                this.columncolumn_Id.AllowDBNull = false;
                this.columncolumn_Id.Unique = true;
            }

            [DebuggerNonUserCode]
            public columnRow NewcolumnRow()
            {
                return (columnRow)this.NewRow();
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new columnRow(builder);
            }

            [DebuggerNonUserCode]
            protected override Type GetRowType()
            {
                return typeof(columnRow);
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.columnRowChanged != null)
                {
                    this.columnRowChanged(this, new columnRowChangeEvent((columnRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.columnRowChanging != null)
                {
                    this.columnRowChanging(this, new columnRowChangeEvent((columnRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.columnRowDeleted != null)
                {
                    this.columnRowDeleted(this, new columnRowChangeEvent((columnRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.columnRowDeleting != null)
                {
                    this.columnRowDeleting(this, new columnRowChangeEvent((columnRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemovecolumnRow(columnRow row)
            {
                this.Rows.Remove(row);
            }

            [DebuggerNonUserCode]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                return BuildTypedTableSchema(xs, "columnDataTable");
            }
        }

        [Serializable]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public class blockDataTable : TypedTableBase<blockRow>
        {
            private DataColumn columndynamic;
            private DataColumn columnid;
            private DataColumn columntitle;
            private DataColumn columnblock_Id;
            private DataColumn columncolumn_Id;

            [DebuggerNonUserCode]
            public blockDataTable()
            {
                this.TableName = "block";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal blockDataTable(DataTable table)
            {
                this.TableName = table.TableName;
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    this.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode]
            protected blockDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            [DebuggerNonUserCode]
            public DataColumn dynamicColumn
            {
                get { return this.columndynamic; }
            }

            [DebuggerNonUserCode]
            public DataColumn idColumn
            {
                get { return this.columnid; }
            }

            [DebuggerNonUserCode]
            public DataColumn titleColumn
            {
                get { return this.columntitle; }
            }

            [DebuggerNonUserCode]
            public DataColumn block_IdColumn
            {
                get { return this.columnblock_Id; }
            }

            [DebuggerNonUserCode]
            public DataColumn column_IdColumn
            {
                get { return this.columncolumn_Id; }
            }

            [Browsable(false)]
            [DebuggerNonUserCode]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            [DebuggerNonUserCode]
            public blockRow this[int index]
            {
                get { return (blockRow)this.Rows[index]; }
            }

            public event blockRowChangeEventHandler blockRowChanging;

            public event blockRowChangeEventHandler blockRowChanged;

            public event blockRowChangeEventHandler blockRowDeleting;

            public event blockRowChangeEventHandler blockRowDeleted;

            [DebuggerNonUserCode]
            public void AddblockRow(blockRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode]
            public blockRow AddblockRow(bool @dynamic, string id, string title, columnRow parentcolumnRowBycolumn_block)
            {
                blockRow rowblockRow = (blockRow)this.NewRow();
                object[] columnValuesArray = new object[] { @dynamic, id, title, null, null };
                if (parentcolumnRowBycolumn_block != null)
                {
                    columnValuesArray[4] = parentcolumnRowBycolumn_block[0];
                }
                rowblockRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowblockRow);
                return rowblockRow;
            }

            [DebuggerNonUserCode]
            public override DataTable Clone()
            {
                blockDataTable cln = (blockDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance()
            {
                return new blockDataTable();
            }

            [DebuggerNonUserCode]
            internal void InitVars()
            {
                this.columndynamic = this.Columns["dynamic"];
                this.columnid = this.Columns["id"];
                this.columntitle = this.Columns["title"];
                this.columnblock_Id = this.Columns["block_Id"];
                this.columncolumn_Id = this.Columns["column_Id"];
            }

            [DebuggerNonUserCode]
            private void InitClass()
            {
                this.columndynamic = new DataColumn("dynamic", typeof(bool), null, MappingType.Attribute);
                this.Columns.Add(this.columndynamic);
                this.columnid = new DataColumn("id", typeof(string), null, MappingType.Attribute);
                this.Columns.Add(this.columnid);
                this.columntitle = new DataColumn("title", typeof(string), null, MappingType.Attribute);
                this.Columns.Add(this.columntitle);
                this.columnblock_Id = new DataColumn("block_Id", typeof(int), null, MappingType.Hidden);
                this.Columns.Add(this.columnblock_Id);
                this.columncolumn_Id = new DataColumn("column_Id", typeof(int), null, MappingType.Hidden);
                this.Columns.Add(this.columncolumn_Id);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnblock_Id }, true));
                this.columndynamic.Namespace = "";
                this.columndynamic.DefaultValue = false;
                this.columnid.Namespace = "";
                this.columntitle.Namespace = "";
                this.columnblock_Id.AutoIncrement = true;
                this.columnblock_Id.AllowDBNull = false;
                this.columnblock_Id.Unique = true;
            }

            [DebuggerNonUserCode]
            public blockRow NewblockRow()
            {
                return (blockRow)this.NewRow();
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new blockRow(builder);
            }

            [DebuggerNonUserCode]
            protected override Type GetRowType()
            {
                return typeof(blockRow);
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.blockRowChanged != null)
                {
                    this.blockRowChanged(this, new blockRowChangeEvent((blockRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.blockRowChanging != null)
                {
                    this.blockRowChanging(this, new blockRowChangeEvent((blockRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.blockRowDeleted != null)
                {
                    this.blockRowDeleted(this, new blockRowChangeEvent((blockRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.blockRowDeleting != null)
                {
                    this.blockRowDeleting(this, new blockRowChangeEvent((blockRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemoveblockRow(blockRow row)
            {
                this.Rows.Remove(row);
            }

            [DebuggerNonUserCode]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                return BuildTypedTableSchema(xs, "blockDataTable");
            }
        }

        [Serializable]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public class fieldDataTable : TypedTableBase<fieldRow>
        {
            private DataColumn columnid;
            private DataColumn columntype;
            private DataColumn columnlabel;
            private DataColumn columnwidth;
            private DataColumn columnrowcount;
            private DataColumn columnshowLabel;
            private DataColumn columnendofrow;
            private DataColumn columnlabelPosition;
            private DataColumn columnblock_Id;

            [DebuggerNonUserCode]
            public fieldDataTable()
            {
                this.TableName = "field";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal fieldDataTable(DataTable table)
            {
                this.TableName = table.TableName;
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    this.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode]
            protected fieldDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            [DebuggerNonUserCode]
            public DataColumn idColumn
            {
                get { return this.columnid; }
            }

            [DebuggerNonUserCode]
            public DataColumn typeColumn
            {
                get { return this.columntype; }
            }

            [DebuggerNonUserCode]
            public DataColumn labelColumn
            {
                get { return this.columnlabel; }
            }

            [DebuggerNonUserCode]
            public DataColumn widthColumn
            {
                get { return this.columnwidth; }
            }

            [DebuggerNonUserCode]
            public DataColumn rowcountColumn
            {
                get { return this.columnrowcount; }
            }

            [DebuggerNonUserCode]
            public DataColumn showLabelColumn
            {
                get { return this.columnshowLabel; }
            }

            [DebuggerNonUserCode]
            public DataColumn endofrowColumn
            {
                get { return this.columnendofrow; }
            }

            [DebuggerNonUserCode]
            public DataColumn labelPositionColumn
            {
                get { return this.columnlabelPosition; }
            }

            [DebuggerNonUserCode]
            public DataColumn block_IdColumn
            {
                get { return this.columnblock_Id; }
            }

            [DebuggerNonUserCode]
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            [DebuggerNonUserCode]
            public fieldRow this[int index]
            {
                get { return (fieldRow)this.Rows[index]; }
            }

            public event fieldRowChangeEventHandler fieldRowChanging;

            public event fieldRowChangeEventHandler fieldRowChanged;

            public event fieldRowChangeEventHandler fieldRowDeleting;

            public event fieldRowChangeEventHandler fieldRowDeleted;

            [DebuggerNonUserCode]
            public void AddfieldRow(fieldRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode]
            public fieldRow AddfieldRow(string id, string type, string label, long width, long rowcount, bool showLabel, bool endofrow, string labelPosition, blockRow parentblockRowByblock_field)
            {
                fieldRow rowfieldRow = (fieldRow)this.NewRow();
                object[] columnValuesArray = new object[] { id, type, label, width, rowcount, showLabel, endofrow, labelPosition, null };
                if (parentblockRowByblock_field != null)
                {
                    columnValuesArray[8] = parentblockRowByblock_field[3];
                }
                rowfieldRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowfieldRow);
                return rowfieldRow;
            }

            [DebuggerNonUserCode]
            public override DataTable Clone()
            {
                fieldDataTable cln = (fieldDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance()
            {
                return new fieldDataTable();
            }

            [DebuggerNonUserCode]
            internal void InitVars()
            {
                this.columnid = this.Columns["id"];
                this.columntype = this.Columns["type"];
                this.columnlabel = this.Columns["label"];
                this.columnwidth = this.Columns["width"];
                this.columnrowcount = this.Columns["rowcount"];
                this.columnshowLabel = this.Columns["showLabel"];
                this.columnendofrow = this.Columns["endofrow"];
                this.columnlabelPosition = this.Columns["labelPosition"];
                this.columnblock_Id = this.Columns["block_Id"];
            }

            [DebuggerNonUserCode]
            private void InitClass()
            {
                this.columnid = new DataColumn("id", typeof(string), null, MappingType.Attribute);
                this.Columns.Add(this.columnid);
                this.columntype = new DataColumn("type", typeof(string), null, MappingType.Attribute);
                this.Columns.Add(this.columntype);
                this.columnlabel = new DataColumn("label", typeof(string), null, MappingType.Attribute);
                this.Columns.Add(this.columnlabel);
                this.columnwidth = new DataColumn("width", typeof(long), null, MappingType.Attribute);
                this.Columns.Add(this.columnwidth);
                this.columnrowcount = new DataColumn("rowcount", typeof(long), null, MappingType.Attribute);
                this.Columns.Add(this.columnrowcount);
                this.columnshowLabel = new DataColumn("showLabel", typeof(bool), null, MappingType.Attribute);
                this.Columns.Add(this.columnshowLabel);
                this.columnendofrow = new DataColumn("endofrow", typeof(bool), null, MappingType.Attribute);
                this.Columns.Add(this.columnendofrow);
                this.columnlabelPosition = new DataColumn("labelPosition", typeof(string), null, MappingType.Attribute);
                this.Columns.Add(this.columnlabelPosition);
                this.columnblock_Id = new DataColumn("block_Id", typeof(int), null, MappingType.Hidden);
                this.Columns.Add(this.columnblock_Id);
                this.columnid.Namespace = "";
                this.columntype.Namespace = "";
                this.columntype.DefaultValue = "textbox";
                this.columnlabel.Namespace = "";
                this.columnlabel.DefaultValue = "";
                this.columnwidth.Namespace = "";
                this.columnwidth.DefaultValue = 10L;
                this.columnrowcount.Namespace = "";
                this.columnrowcount.DefaultValue = 1L;
                this.columnshowLabel.Namespace = "";
                this.columnshowLabel.DefaultValue = true;
                this.columnendofrow.Namespace = "";
                this.columnendofrow.DefaultValue = true;
                this.columnlabelPosition.Namespace = "";
                this.columnlabelPosition.DefaultValue = "left";
            }

            [DebuggerNonUserCode]
            public fieldRow NewfieldRow()
            {
                return (fieldRow)this.NewRow();
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new fieldRow(builder);
            }

            [DebuggerNonUserCode]
            protected override Type GetRowType()
            {
                return typeof(fieldRow);
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.fieldRowChanged != null)
                {
                    this.fieldRowChanged(this, new fieldRowChangeEvent((fieldRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.fieldRowChanging != null)
                {
                    this.fieldRowChanging(this, new fieldRowChangeEvent((fieldRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.fieldRowDeleted != null)
                {
                    this.fieldRowDeleted(this, new fieldRowChangeEvent((fieldRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.fieldRowDeleting != null)
                {
                    this.fieldRowDeleting(this, new fieldRowChangeEvent((fieldRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemovefieldRow(fieldRow row)
            {
                this.Rows.Remove(row);
            }

            [DebuggerNonUserCode]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                return BuildTypedTableSchema(xs, "fieldDataTable");
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class formsRow : DataRow
        {
            private formsDataTable tableforms;

            [DebuggerNonUserCode]
            internal formsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableforms = (formsDataTable)this.Table;
            }

            [DebuggerNonUserCode]
            public int forms_Id
            {
                get { return (int)this[this.tableforms.forms_IdColumn]; }
                set { this[this.tableforms.forms_IdColumn] = value; }
            }

            [DebuggerNonUserCode]
            public formRow[] GetformRows()
            {
                if (this.Table.ChildRelations["forms_form"] == null)
                {
                    return new formRow[0];
                }
                return (formRow[])this.GetChildRows(this.Table.ChildRelations["forms_form"]);
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class formRow : DataRow
        {
            private formDataTable tableform;

            [DebuggerNonUserCode]
            internal formRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableform = (formDataTable)this.Table;
            }

            [DebuggerNonUserCode]
            public string objecttype
            {
                get
                {
                    try
                    {
                        return (string)this[this.tableform.objecttypeColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'objecttype' in table 'form' is DBNull.", e);
                    }
                }
                set { this[this.tableform.objecttypeColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string title
            {
                get
                {
                    try
                    {
                        return (string)this[this.tableform.titleColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'title' in table 'form' is DBNull.", e);
                    }
                }
                set { this[this.tableform.titleColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int form_Id
            {
                get { return (int)this[this.tableform.form_IdColumn]; }
                set { this[this.tableform.form_IdColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int forms_Id
            {
                get
                {
                    try
                    {
                        return (int)this[this.tableform.forms_IdColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'forms_Id' in table 'form' is DBNull.", e);
                    }
                }
                set { this[this.tableform.forms_IdColumn] = value; }
            }

            [DebuggerNonUserCode]
            public FormsSetupSchema.formsRow formsRow
            {
                get { return (FormsSetupSchema.formsRow)this.GetParentRow(this.Table.ParentRelations["forms_form"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["forms_form"]); }
            }

            [DebuggerNonUserCode]
            public bool IsobjecttypeNull()
            {
                return this.IsNull(this.tableform.objecttypeColumn);
            }

            [DebuggerNonUserCode]
            public void SetobjecttypeNull()
            {
                this[this.tableform.objecttypeColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IstitleNull()
            {
                return this.IsNull(this.tableform.titleColumn);
            }

            [DebuggerNonUserCode]
            public void SettitleNull()
            {
                this[this.tableform.titleColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool Isforms_IdNull()
            {
                return this.IsNull(this.tableform.forms_IdColumn);
            }

            [DebuggerNonUserCode]
            public void Setforms_IdNull()
            {
                this[this.tableform.forms_IdColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public parametersRow[] GetparametersRows()
            {
                if (this.Table.ChildRelations["form_parameters"] == null)
                {
                    return new parametersRow[0];
                }
                return (parametersRow[])this.GetChildRows(this.Table.ChildRelations["form_parameters"]);
            }

            [DebuggerNonUserCode]
            public columnRow[] GetcolumnRows()
            {
                if (this.Table.ChildRelations["form_column"] == null)
                {
                    return new columnRow[0];
                }
                return (columnRow[])this.GetChildRows(this.Table.ChildRelations["form_column"]);
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class parametersRow : DataRow
        {
            private parametersDataTable tableparameters;

            [DebuggerNonUserCode]
            internal parametersRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableparameters = (parametersDataTable)this.Table;
            }

            [DebuggerNonUserCode]
            public string parameter
            {
                get { return (string)this[this.tableparameters.parameterColumn]; }
                set { this[this.tableparameters.parameterColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int form_Id
            {
                get
                {
                    try
                    {
                        return (int)this[this.tableparameters.form_IdColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'form_Id' in table 'parameters' is DBNull.", e);
                    }
                }
                set { this[this.tableparameters.form_IdColumn] = value; }
            }

            [DebuggerNonUserCode]
            public FormsSetupSchema.formRow formRow
            {
                get { return (FormsSetupSchema.formRow)this.GetParentRow(this.Table.ParentRelations["form_parameters"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["form_parameters"]); }
            }

            [DebuggerNonUserCode]
            public bool Isform_IdNull()
            {
                return this.IsNull(this.tableparameters.form_IdColumn);
            }

            [DebuggerNonUserCode]
            public void Setform_IdNull()
            {
                this[this.tableparameters.form_IdColumn] = Convert.DBNull;
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class columnRow : DataRow
        {
            private columnDataTable tablecolumn;

            [DebuggerNonUserCode]
            internal columnRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tablecolumn = (columnDataTable)this.Table;
            }

            [DebuggerNonUserCode]
            public int column_Id
            {
                get { return (int)this[this.tablecolumn.column_IdColumn]; }
                set { this[this.tablecolumn.column_IdColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int form_Id
            {
                get
                {
                    try
                    {
                        return (int)this[this.tablecolumn.form_IdColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'form_Id' in table 'column' is DBNull.", e);
                    }
                }
                set { this[this.tablecolumn.form_IdColumn] = value; }
            }

            [DebuggerNonUserCode]
            public FormsSetupSchema.formRow formRow
            {
                get { return (FormsSetupSchema.formRow)this.GetParentRow(this.Table.ParentRelations["form_column"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["form_column"]); }
            }

            [DebuggerNonUserCode]
            public bool Isform_IdNull()
            {
                return this.IsNull(this.tablecolumn.form_IdColumn);
            }

            [DebuggerNonUserCode]
            public void Setform_IdNull()
            {
                this[this.tablecolumn.form_IdColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public blockRow[] GetblockRows()
            {
                if (this.Table.ChildRelations["column_block"] == null)
                {
                    return new blockRow[0];
                }
                return (blockRow[])this.GetChildRows(this.Table.ChildRelations["column_block"]);
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class blockRow : DataRow
        {
            private blockDataTable tableblock;

            [DebuggerNonUserCode]
            internal blockRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableblock = (blockDataTable)this.Table;
            }

            [DebuggerNonUserCode]
            public bool @dynamic
            {
                get
                {
                    try
                    {
                        return (bool)this[this.tableblock.dynamicColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'dynamic' in table 'block' is DBNull.", e);
                    }
                }
                set { this[this.tableblock.dynamicColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string id
            {
                get
                {
                    try
                    {
                        return (string)this[this.tableblock.idColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'id' in table 'block' is DBNull.", e);
                    }
                }
                set { this[this.tableblock.idColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string title
            {
                get
                {
                    try
                    {
                        return (string)this[this.tableblock.titleColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'title' in table 'block' is DBNull.", e);
                    }
                }
                set { this[this.tableblock.titleColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int block_Id
            {
                get { return (int)this[this.tableblock.block_IdColumn]; }
                set { this[this.tableblock.block_IdColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int column_Id
            {
                get
                {
                    try
                    {
                        return (int)this[this.tableblock.column_IdColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'column_Id' in table 'block' is DBNull.", e);
                    }
                }
                set { this[this.tableblock.column_IdColumn] = value; }
            }

            [DebuggerNonUserCode]
            public FormsSetupSchema.columnRow columnRow
            {
                get { return (FormsSetupSchema.columnRow)this.GetParentRow(this.Table.ParentRelations["column_block"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["column_block"]); }
            }

            [DebuggerNonUserCode]
            public bool IsdynamicNull()
            {
                return this.IsNull(this.tableblock.dynamicColumn);
            }

            [DebuggerNonUserCode]
            public void SetdynamicNull()
            {
                this[this.tableblock.dynamicColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsidNull()
            {
                return this.IsNull(this.tableblock.idColumn);
            }

            [DebuggerNonUserCode]
            public void SetidNull()
            {
                this[this.tableblock.idColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IstitleNull()
            {
                return this.IsNull(this.tableblock.titleColumn);
            }

            [DebuggerNonUserCode]
            public void SettitleNull()
            {
                this[this.tableblock.titleColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool Iscolumn_IdNull()
            {
                return this.IsNull(this.tableblock.column_IdColumn);
            }

            [DebuggerNonUserCode]
            public void Setcolumn_IdNull()
            {
                this[this.tableblock.column_IdColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public fieldRow[] GetfieldRows()
            {
                if (this.Table.ChildRelations["block_field"] == null)
                {
                    return new fieldRow[0];
                }
                return (fieldRow[])this.GetChildRows(this.Table.ChildRelations["block_field"]);
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class fieldRow : DataRow
        {
            private fieldDataTable tablefield;

            [DebuggerNonUserCode]
            internal fieldRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tablefield = (fieldDataTable)this.Table;
            }

            [DebuggerNonUserCode]
            public string id
            {
                get
                {
                    try
                    {
                        return (string)this[this.tablefield.idColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'id' in table 'field' is DBNull.", e);
                    }
                }
                set { this[this.tablefield.idColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string type
            {
                get
                {
                    try
                    {
                        return (string)this[this.tablefield.typeColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'type' in table 'field' is DBNull.", e);
                    }
                }
                set { this[this.tablefield.typeColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string label
            {
                get
                {
                    try
                    {
                        return (string)this[this.tablefield.labelColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'label' in table 'field' is DBNull.", e);
                    }
                }
                set { this[this.tablefield.labelColumn] = value; }
            }

            [DebuggerNonUserCode]
            public long width
            {
                get
                {
                    try
                    {
                        return (long)this[this.tablefield.widthColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'width' in table 'field' is DBNull.", e);
                    }
                }
                set { this[this.tablefield.widthColumn] = value; }
            }

            [DebuggerNonUserCode]
            public long rowcount
            {
                get
                {
                    try
                    {
                        return (long)this[this.tablefield.rowcountColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'rowcount' in table 'field' is DBNull.", e);
                    }
                }
                set { this[this.tablefield.rowcountColumn] = value; }
            }

            [DebuggerNonUserCode]
            public bool showLabel
            {
                get
                {
                    try
                    {
                        return (bool)this[this.tablefield.showLabelColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'showLabel' in table 'field' is DBNull.", e);
                    }
                }
                set { this[this.tablefield.showLabelColumn] = value; }
            }

            [DebuggerNonUserCode]
            public bool endofrow
            {
                get
                {
                    try
                    {
                        return (bool)this[this.tablefield.endofrowColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'endofrow' in table 'field' is DBNull.", e);
                    }
                }
                set { this[this.tablefield.endofrowColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string labelPosition
            {
                get
                {
                    try
                    {
                        return (string)this[this.tablefield.labelPositionColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'labelPosition' in table 'field' is DBNull.", e);
                    }
                }
                set { this[this.tablefield.labelPositionColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int block_Id
            {
                get
                {
                    try
                    {
                        return (int)this[this.tablefield.block_IdColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'block_Id' in table 'field' is DBNull.", e);
                    }
                }
                set { this[this.tablefield.block_IdColumn] = value; }
            }

            [DebuggerNonUserCode]
            public FormsSetupSchema.blockRow blockRow
            {
                get { return (FormsSetupSchema.blockRow)this.GetParentRow(this.Table.ParentRelations["block_field"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["block_field"]); }
            }

            [DebuggerNonUserCode]
            public bool IsidNull()
            {
                return this.IsNull(this.tablefield.idColumn);
            }

            [DebuggerNonUserCode]
            public void SetidNull()
            {
                this[this.tablefield.idColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IstypeNull()
            {
                return this.IsNull(this.tablefield.typeColumn);
            }

            [DebuggerNonUserCode]
            public void SettypeNull()
            {
                this[this.tablefield.typeColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IslabelNull()
            {
                return this.IsNull(this.tablefield.labelColumn);
            }

            [DebuggerNonUserCode]
            public void SetlabelNull()
            {
                this[this.tablefield.labelColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IswidthNull()
            {
                return this.IsNull(this.tablefield.widthColumn);
            }

            [DebuggerNonUserCode]
            public void SetwidthNull()
            {
                this[this.tablefield.widthColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsrowcountNull()
            {
                return this.IsNull(this.tablefield.rowcountColumn);
            }

            [DebuggerNonUserCode]
            public void SetrowcountNull()
            {
                this[this.tablefield.rowcountColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsshowLabelNull()
            {
                return this.IsNull(this.tablefield.showLabelColumn);
            }

            [DebuggerNonUserCode]
            public void SetshowLabelNull()
            {
                this[this.tablefield.showLabelColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsendofrowNull()
            {
                return this.IsNull(this.tablefield.endofrowColumn);
            }

            [DebuggerNonUserCode]
            public void SetendofrowNull()
            {
                this[this.tablefield.endofrowColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IslabelPositionNull()
            {
                return this.IsNull(this.tablefield.labelPositionColumn);
            }

            [DebuggerNonUserCode]
            public void SetlabelPositionNull()
            {
                this[this.tablefield.labelPositionColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool Isblock_IdNull()
            {
                return this.IsNull(this.tablefield.block_IdColumn);
            }

            [DebuggerNonUserCode]
            public void Setblock_IdNull()
            {
                this[this.tablefield.block_IdColumn] = Convert.DBNull;
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class formsRowChangeEvent : EventArgs
        {
            private formsRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public formsRowChangeEvent(formsRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public formsRow Row
            {
                get { return this.eventRow; }
            }

            [DebuggerNonUserCode]
            public DataRowAction Action
            {
                get { return this.eventAction; }
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class formRowChangeEvent : EventArgs
        {
            private formRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public formRowChangeEvent(formRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public formRow Row
            {
                get { return this.eventRow; }
            }

            [DebuggerNonUserCode]
            public DataRowAction Action
            {
                get { return this.eventAction; }
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class parametersRowChangeEvent : EventArgs
        {
            private parametersRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public parametersRowChangeEvent(parametersRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public parametersRow Row
            {
                get { return this.eventRow; }
            }

            [DebuggerNonUserCode]
            public DataRowAction Action
            {
                get { return this.eventAction; }
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class columnRowChangeEvent : EventArgs
        {
            private columnRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public columnRowChangeEvent(columnRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public columnRow Row
            {
                get { return this.eventRow; }
            }

            [DebuggerNonUserCode]
            public DataRowAction Action
            {
                get { return this.eventAction; }
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class blockRowChangeEvent : EventArgs
        {
            private blockRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public blockRowChangeEvent(blockRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public blockRow Row
            {
                get { return this.eventRow; }
            }

            [DebuggerNonUserCode]
            public DataRowAction Action
            {
                get { return this.eventAction; }
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class fieldRowChangeEvent : EventArgs
        {
            private fieldRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public fieldRowChangeEvent(fieldRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public fieldRow Row
            {
                get { return this.eventRow; }
            }

            [DebuggerNonUserCode]
            public DataRowAction Action
            {
                get { return this.eventAction; }
            }
        }

        public delegate void blockRowChangeEventHandler(object sender, blockRowChangeEvent e);

        public delegate void columnRowChangeEventHandler(object sender, columnRowChangeEvent e);

        public delegate void fieldRowChangeEventHandler(object sender, fieldRowChangeEvent e);

        public delegate void formRowChangeEventHandler(object sender, formRowChangeEvent e);

        public delegate void formsRowChangeEventHandler(object sender, formsRowChangeEvent e);

        public delegate void parametersRowChangeEventHandler(object sender, parametersRowChangeEvent e);
    }
}
