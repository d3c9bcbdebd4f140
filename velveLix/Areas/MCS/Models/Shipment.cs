/*
 * Maps table MCSPRZESYLKI, keyed by IdtowaruMc, with a shipment's numbers, package counts,
 * weights, value and currency, storage codes, flags and timestamps. IdNadawca and IdOdbiorca are
 * the foreign keys of the two one-to-one Firm links that ProductContext configures explicitly.
 * Issues and Statements collect child rows whose nullable foreign keys point back to this key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.MCS.Models
{
    [Table("MCSPRZESYLKI")]
    public class Shipment
    {
        [Key]
        public int IdtowaruMc { get; set; }

        /// <summary>
        /// MaxLength caps both the column and validation at 35 characters, and NumerDodatkowy has
        /// the same limit.
        /// </summary>
        [MaxLength(35)]
        public string NumerPrzesylki { get; set; }

        [MaxLength(35)]
        public string NumerDodatkowy { get; set; }

        public int? IloscPaczek { get; set; }

        public int? SumaPrzyjecMO { get; set; }

        public int? SumaWydanMO { get; set; }

        public double? WagaBrutto { get; set; }

        public double? SumaWagaFakt { get; set; }

        public double? Wartosc { get; set; }

        /// <summary>
        /// At most three characters. ShipmentVMExtension prints the view model's Waluta after the
        /// formatted value.
        /// </summary>
        [MaxLength(3)]
        public string Waluta { get; set; }

        /// <summary>
        /// Nullable, so a shipment can exist without a linked Firm; IdOdbiorca works the same way
        /// for Odbiorca.
        /// </summary>
        public int? IdNadawca { get; set; }

        public Firm Nadawca { get; set; }

        public int? IdOdbiorca { get; set; }

        public Firm Odbiorca { get; set; }

        [MaxLength(20)]
        public string KodMagazynu { get; set; }

        public string KodMiejscaUznanego { get; set; }

        [MaxLength(50)]
        public string LokalizacjaTowaru { get; set; }

        public DateTime? PrzyjetoWszystko { get; set; }

        public DateTime? WydanoWszystko { get; set; }

        public short? Przeznaczenie { get; set; }

        public double? WartoscEUR { get; set; }

        public DateTime? DATAKURSU { get; set; }

        public int? ILENAMCS { get; set; }

        public short? ODPRAWIONA { get; set; }

        public DateTime? MOMENTDOSTARCZENIA { get; set; }

        public bool? NiskaWartosc { get; set; }

        public string LOGINAGENTA { get; set; }

        public string OpisTowaru { get; set; }

        public string ZleceniodawcaSkrot { get; set; }

        public string Dane { get; set; }

        public IList<Acceptance> Acceptances { get; set; }

        public IList<Issue> Issues { get; set; }

        public IList<Statement> Statements { get; set; }
    }
}
