using Microsoft.EntityFrameworkCore;
using System;
using static velveLix.Classess.Consts;

namespace velveLix.Data
{
    /// <summary>
    /// Kontekst bazy danych produktu (WinUCZ, WinSKLAD, BF, MCS, SEC, SD, SAD). Dostawca, parametry
    /// połączenia i limit czasu polecenia pochodzą z konfiguracji połączenia.
    /// </summary>
    public class ProductDBContext : DbContext
    {
        private readonly DatabaseProvider _databaseProvider;
        private readonly string _connectionString;
        private readonly int _timeOut;

        /// <summary>
        /// Identyfikator połączenia z bazą danych.
        /// </summary>
        public string Identifier { get; }

        public ProductDBContext(string identifier, DatabaseProvider databaseProvider, string connectionString, int timeOut)
        {
            Identifier = identifier;
            _databaseProvider = databaseProvider;
            _connectionString = connectionString;
            _timeOut = timeOut;
        }

        /// <summary>
        /// Obsługiwane są bazy SQL Server i Firebird.
        /// </summary>
        public bool IsSupported => _databaseProvider == DatabaseProvider.SQLServer || _databaseProvider == DatabaseProvider.Firebird;

        /// <summary>
        /// False przy każdym błędzie połączenia.
        /// </summary>
        public bool CanConnect
        {
            get
            {
                try
                {
                    return Database.CanConnect();
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            if (_databaseProvider == DatabaseProvider.SQLServer)
            {
                optionsBuilder.UseSqlServer(_connectionString, o => o.CommandTimeout(_timeOut));
            }
            else if (_databaseProvider == DatabaseProvider.Firebird)
            {
                optionsBuilder.UseFirebird(_connectionString, o => o.CommandTimeout(_timeOut));
            }
        }
    }
}
