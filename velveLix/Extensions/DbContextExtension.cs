using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;

namespace velveLix.Extensions
{
    public static class DbContextExtension
    {
        /// <summary>
        /// Tworzy schemat bazy z modelu, jeśli go jeszcze nie ma, z podanym limitem czasu polecenia.
        /// </summary>
        public static async Task RunMigrationAsync(this DbContext context, int seconds)
        {
            context.Database.SetCommandTimeout(TimeSpan.FromSeconds(seconds));
            await context.Database.EnsureCreatedAsync();
        }
    }
}
