/*
 * Holds a list of Tables, read from and written to XML through DataStoreLoader as the Loader
 * attribute names. The default constructor always starts with an empty list, so loaders can add
 * tables to it directly.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.loader;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace alnevan.galnelio.datastore
{
    [Loader(typeof(DataStoreLoader))]
    public class DataStore : AppResourceBase
    {
        private List<Table> _tables;

        public DataStore() : base()
        {
            this.Tables = new List<Table>();
        }

        /// <summary>
        /// Deep-copies by building a new Table from each source table with the same copyKeys flag;
        /// a null source list leaves this copy's list empty.
        /// </summary>
        public DataStore(DataStore dataStore, Boolean copyKeys) : this()
        {
            if (dataStore.Tables != null)
            {
                foreach (var table in dataStore.Tables)
                {
                    this.Tables.Add(new Table(table, copyKeys));
                }
            }
        }

        public List<Table> Tables
        {
            get { return _tables; }
            set { _tables = value; }
        }
    }
}
