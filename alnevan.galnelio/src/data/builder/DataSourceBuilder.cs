/*
 * Builds a DataSource through chained calls, each of which changes the builder's one DataSource
 * and returns the builder itself. The parameterless constructor starts from a new DataSource with
 * app partition scope and the default child-partition mode. The other constructor wraps a given
 * instance and applies no defaults. Select, From and Where calls append to the DataSource's lists.
 * Adding a From, or the selects of a SelectBuilder, qualifies every unqualified select name with
 * the alias of the first From. The parameterless Parameter, Sort and Group overloads throw
 * NotSupportedException.
 */
namespace alnevan.galnelio.data.builder {
    using System;
    using System.Collections.Generic;
    using alnevan.galnelio.utility;
    using alnevan.galnelio.parameter;
    using alnevan.galnelio.condition;
    using alnevan.galnelio.entity;
    using alnevan.galnelio.data;

    public class DataSourceBuilder {

        /// <summary>
        /// State shared by every builder method; GetDataSource hands back this same instance, so
        /// later builder calls keep changing what a caller already holds.
        /// </summary>
        private DataSource _dataSource;
        public DataSource DataSource { get { return _dataSource; } set { _dataSource = value; } }

        public DataSourceBuilder() {
            this.DataSource = new DataSource();
            this.DataSource.PartitionScope = alnevan.galnelio.data.PartitionScope.App;
            this.DataSource.ChildPartitionMode = DataSourceChildPartitionMode.Default;
        }

        /// <summary>
        /// The given instance is used as it is, so its existing partition scope, child-partition
        /// mode and lists are kept.
        /// </summary>
        public DataSourceBuilder(DataSource dataSource) {
            this.DataSource = dataSource;
        }

        public DataSource GetDataSource() {
            return this.DataSource;
        }

        public DataSourceBuilder Parameter() {
            throw new NotSupportedException();
        }

        public DataSourceBuilder Parameter(Parameter parameter) {
            this.DataSource.Parameters.Add(parameter);
            return this;
        }

        /// <summary>
        /// Appends without qualifying the name; the name gets the root alias only when a later From
        /// or SelectBuilder call runs patchRootAliases.
        /// </summary>
        public DataSourceBuilder Select(string selectPath, int maxLevel = 1) {
            Select select = new Select(selectPath, maxLevel);

            return this.Select(select);
        }

        public DataSourceBuilder Select(Select select) {
            this.DataSource.Select.Add(select);
            return this;
        }

        /// <summary>
        /// Unlike the other Select overloads, this one qualifies names at once, so selects added
        /// before any From stay unqualified until a From is added.
        /// </summary>
        public DataSourceBuilder Select(SelectBuilder selectBuilder) {
            this.DataSource.Select.AddRange(selectBuilder.Source.Selects);
            patchRootAliases();
            return this;
        }

        public DataSourceBuilder Select(IEnumerable<Select> selects) {
            this.DataSource.Select.AddRange(selects);
            return this;
        }

        /// <summary>
        /// The alias also serves as the Name, so it stays unqualified until a From is added, and
        /// the parameter string is parsed by ParameterHelper.
        /// </summary>
        public DataSourceBuilder SelectDataFunction(string dataFunctionName, string dataFunctionParameters, string alias) {
            Select select = new Select() {
                Alias = alias,
                Name = alias,
                Type = SelectType.DataFunction,
                DataFunction = dataFunctionName,
                DataFunctionParameters = ParameterHelper.CreateParameters(dataFunctionParameters)
            };

            this.Select(select);
            return this;
        }

        /// <summary>
        /// The entity definition goes both to the From constructor and to EntityDef, and the alias
        /// is set explicitly.
        /// </summary>
        public DataSourceBuilder From(string entityDef, string alias) {
            From from = new From(FromSourceType.Entity, entityDef) {
                EntityDef = entityDef,
                Alias = alias
            };
            return this.From(from);
        }

        /// <summary>
        /// The alias is taken from the entity definition by
        /// ObjectNameHelper.GetObjectNameFromCompositeName.
        /// </summary>
        public DataSourceBuilder From(string entityDef) {
            string alias = ObjectNameHelper.GetObjectNameFromCompositeName(entityDef);
            return this.From(entityDef, alias);
        }

        public DataSourceBuilder From(From from) {
            this.DataSource.From.Add(from);
            patchRootAliases();
            return this;
        }

        /// <summary>
        /// Only the first From's alias is used, and nothing changes while From is empty. Names that
        /// are already composite are skipped, so repeated runs are harmless. For example, with a
        /// first From aliased "c", a select "Name" becomes the composite of "c" and "Name". Adding
        /// a second From later leaves it as it is.
        /// </summary>
        private void patchRootAliases() {
            if (this.DataSource.From.Count > 0) {
                string rootAlias = this.DataSource.From[0].Alias;
                foreach (Select select in this.DataSource.Select) {
                    if (!ObjectNameHelper.IsCompositeName(select.Name)) {
                        select.Name = ObjectNameHelper.CreateCompositeObjectName(rootAlias, select.Name);
                    }
                }
            }
        }

        /// <summary>
        /// The first condition goes into Where directly. Each later one is wrapped alone in a new
        /// And conditional that is appended beside it. For example, calling Where(a) and then
        /// Where(b) gives the list [a, And{b}].
        /// </summary>
        public DataSourceBuilder Where(string path, OperatorType operatorType, string value, EntityAttributeDataType dataType) {
            Conditional where = new Conditional() {
                DataType = dataType,
                Type = ConditionalType.Attribute,
                Name = path,
                Operator = operatorType,
                Value = value
            };

            if (this.DataSource.Where.Count > 0) {
                Conditional and = new Conditional() {
                    Type = ConditionalType.And

                };
                and.Conditionals.Add(where);
                return Where(and);
            } else {
                return Where(where);
            }
        }

        public DataSourceBuilder Where(string path, OperatorType operatorType, string value) {
            return Where(path, operatorType, value, EntityAttributeDataType.Default);
        }
        /// <summary>
        /// An operator string that EnumHelper cannot parse falls back to Equals, with the Default
        /// data type.
        /// </summary>
        public DataSourceBuilder Where(string path, string operatorTypeString, string value) {
            return Where(path, EnumHelper<OperatorType>.Parse(operatorTypeString, OperatorType.Equals), value);
        }

        /// <summary>
        /// Both strings are parsed with fallbacks: the operator falls back to Equals and the data
        /// type to Default.
        /// </summary>
        public DataSourceBuilder Where(string path, string operatorTypeString, string value, string dataType) {
            return Where(path, EnumHelper<OperatorType>.Parse(operatorTypeString, OperatorType.Equals), value, EnumHelper<EntityAttributeDataType>.Parse(dataType, EntityAttributeDataType.Default));
        }

        public DataSourceBuilder Where(Conditional where) {
            this.DataSource.Where.Add(where);
            return this;
        }

        public DataSourceBuilder Sort() {
            throw new NotSupportedException();
        }

        public DataSourceBuilder Group() {
            throw new NotSupportedException();
        }

        public DataSourceBuilder PartitionScope(alnevan.galnelio.data.PartitionScope partitionScope) {
            this.DataSource.PartitionScope = partitionScope;
            return this;
        }

        /// <summary>
        /// An unparsable mode string becomes DataSourceChildPartitionMode.Default instead of
        /// failing.
        /// </summary>
        public DataSourceBuilder ChildPartitionMode(string childPartitionMode) {
            DataSourceChildPartitionMode mode = EnumHelper<DataSourceChildPartitionMode>.Parse(childPartitionMode, DataSourceChildPartitionMode.Default);
            return this.ChildPartitionMode(mode);
        }

        public DataSourceBuilder ChildPartitionMode(DataSourceChildPartitionMode childPartitionMode) {
            this.DataSource.ChildPartitionMode = childPartitionMode;
            return this;
        }
    }
}
