/*
 * Serves downloads of files stored in the SD product database. DownloadAsync resolves a file
 * record, then its storage location, and reads the content only when the location is not blocked
 * and its type is handled here. A lookup that finds nothing returns null rather than throwing.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.SD.Classess;
using static velveLix.Classess.Consts;
using velveLix.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace velveLix.Areas.SD.Services
{
    public class FileService : ProductService, IFileService
    {
        private readonly IMapper _mapper;

        public FileService(
            ICommonService commonService,
            INetGuardService netGuardService,
            IMapper mapper) : base(commonService, netGuardService)
        {
            _mapper = mapper;
        }

        public override void SetFields()
        {
            base.SetFields();
            // Unlike the document service, this one shows the database selection.
            this.Fields.ShowDBCSelection = true;
            this.Fields.ProgramType = ProgramType.SD;
        }
        private Data.ProductContext PContext
        {
            get
            {
                return this.ProductDBContext as Data.ProductContext;
            }
        }
        /// <summary>
        /// Metoda do pobierania plików przechowywanych w bazie danych.
        /// </summary>
        /// <param name="id">Id pliku (idplik w tabeli plik).</param>
        /// <returns>Obiekt</returns>
        /// <exception cref="NotSupportedException">Rzuca wyjątek jak typ lokalizacji plików jest jeszcze nieobsługiwany przez Huzar.</exception>
        public async Task<DownloadFile> DownloadAsync(int id)
        {
            var file = await PContext.Files.FindAsync(id);
            if (file == null)
            {
                return null;
            }
            // The location is found by the file's Idlok key. A null Zablokowana counts as not
            // blocked, and only true stops the download.
            var location = await PContext.Locations.FindAsync(file.Idlok);
            if (location == null)
            {
                return null;
            }
            if (location.Zablokowana.HasValue)
            {
                if (location.Zablokowana.Value)
                {
                    return null;
                }
            }
            // Only location type 4 is handled. The content row is matched by the same location and
            // by IdplikLokBaza equal to the file's Idwlok, and a missing row or null Dane gives
            // null. Any other type throws NotSupportedException.
            switch (location.Idtlok)
            {
                case 4:
                    var fileFromDB = await PContext.FileFromDBs.Where(x => x.Idlok == file.Idlok && x.IdplikLokBaza == file.Idwlok).FirstOrDefaultAsync();
                    if (fileFromDB?.Dane == null)
                        return null;
                    return new DownloadFile { Name = file.Nazwa, Data = fileFromDB.Dane };
                default:
                    throw new NotSupportedException();
            }
        }

    }
}
