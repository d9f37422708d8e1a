/*
 * Serves as the base for the data repositories. Each subclass names a configured connection
 * string, and queries run on a DataContext that is created on first use and released by Dispose.
 * Stored-procedure calls are built as exec [pim].[name], with named parameters taken from an
 * object's non-null properties. Inline queries pass their own SQL and placeholder values straight
 * to ExecuteQuery.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using System.Configuration;
using log4net;

namespace Misadex.Navision.PIM.Repositories {
    public abstract class Repository : IDisposable {
        private const string SpFormattingString = "exec [pim].[{0}] {1}";
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// This is a key into ConfigurationManager.ConnectionStrings, not the connection string
        /// itself. A name that is missing from configuration makes the lookup throw when the first
        /// query runs.
        /// </summary>
        protected abstract string ConnectionString { get; }

        protected Repository() {
            // Deferred loading is off, so related entities are not fetched implicitly when they
            // are accessed.
            _dataContext = new Lazy<DataContext>(() => {
                return new DataContext(ConfiguredConnectionString()) {
                    DeferredLoadingEnabled = false
                };
            });
        }

        private string ConfiguredConnectionString() {
            return ConfigurationManager.ConnectionStrings[ConnectionString].ConnectionString;
        }

        private readonly Lazy<DataContext> _dataContext;

        private DataContext DataContext {
            get {
                return _dataContext.Value;
            }
        }

        protected IEnumerable<T> Query<T>(string queryName, object parameters) {
            string names;
            var args = ArrangeParamerters(parameters, out names);
            return DataContext.ExecuteQuery<T>(string.Format(SpFormattingString, queryName, names), args.ToArray()).ToList();
        }

        protected IEnumerable<T> QueryInline<T>(string query, params object[] parameters) {
            return DataContext.ExecuteQuery<T>(query, parameters);
        }

        protected void Query(string queryName, object parameters) {
            string names;
            var args = ArrangeParamerters(parameters, out names);
            var sqlCommand = string.Format(SpFormattingString, queryName, names);
            DataContext.ExecuteCommand(sqlCommand, args.ToArray());
        }

        protected void Query(string query, params object[] parameters) {
            DataContext.ExecuteQuery<object>(query, parameters);
        }

        protected void Query(string queryName) {
            DataContext.ExecuteCommand(string.Format(SpFormattingString, queryName, string.Empty), new object[0]);
        }

        protected IEnumerable<T> Query<T>(string queryName) {
            return DataContext.ExecuteQuery<T>(string.Format(SpFormattingString, queryName, string.Empty), new object[0]);
        }

        protected static IEnumerable<object> ArrangeParamerters(object parameters, out string names) {
            var properties = parameters.GetType().GetProperties().Where(p => p.GetValue(parameters, null) != null).ToList();
            var assignments = properties.Select(p => string.Format("@{0} = {{{1}}}", p.Name, properties.IndexOf(p)));
            names = string.Join(", ", assignments.ToArray());
            return properties.Select(p => p.GetValue(parameters, null));
        }

        /// <summary>
        /// The DataContext is disposed only if a query created it, so disposing an unused
        /// repository does not open a connection.
        /// </summary>
        public void Dispose() {
            if(_dataContext.IsValueCreated) {
                if(_dataContext.Value != null) {
                    _dataContext.Value.Dispose();
                }
            }
        }
    }
}
