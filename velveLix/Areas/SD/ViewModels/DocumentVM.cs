/*
 * View model for one SD document, filled by AutoMapper in DocumentService. The raw short codes
 * Status and Stan are exposed as enums, and CechyList is built separately from the parsed
 * attribute data.
 */
using velveLix.Areas.SD.Classess;
using velveLix.ViewModels;
using System;
 using System.Collections.Generic;
 using System.ComponentModel.DataAnnotations;
using static velveLix.Areas.SD.Classess.SDConsts;

namespace velveLix.Areas.SD.ViewModels
{
    public class DocumentVM : ItemVM
    {
        [Display(Name = "Numer")]
        public string Numer { get; set; }
        /// <summary>
        /// Raw status code. The DocumentStatus getter casts it to the enum, which keeps any number
        /// whether defined or not, and a null code reads as Unknown.
        /// </summary>
        public short? Status { get; set; }
        [Display(Name = "Status")]
        public DocumentStatus DocumentStatus
        {
            get
            {
                if (Status.HasValue)
                    return (DocumentStatus)Status.Value;
                else
                    return DocumentStatus.Unknown;
            }
        }
        /// <summary>
        /// CSVAsync looks up this property's format by name through GetDataFormatString, so the
        /// export's date column depends on this attribute.
        /// </summary>
        [Display(Name = "Data ważności")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public DateTime? DataWaznosci { get; set; }
        [Display(Name = "Typ")]
        public DocumentTypeVM DocumentType { get; set; }
        /// <summary>
        /// Raw attribute data; views read the parsed entries from CechyList instead.
        /// </summary>
        public string Cechy { get; set; }
        [Display(Name = "Atrybuty")] 
        public List<AtrybutVM> CechyList { get; set; }
        [Display(Name = "Opis")]
        public string Opis { get; set; }
        [Display(Name = "Zablokowany")]
        public bool? Zablokowany { get; set; }
        [Display(Name = "Nierozpoznany")]
        public bool? Nierozpoznany { get; set; }
        /// <summary>
        /// Raw correctness code, turned into DocumentState the same way Status is turned into
        /// DocumentStatus.
        /// </summary>
        public short? Stan { get; set; }
        [Display(Name = "Poprawność")]
        public DocumentState DocumentState
        {
            get
            {
                if (Stan.HasValue)
                    return (DocumentState)Stan.Value;
                else
                    return DocumentState.Unknown;
            }
        }
        public IList<DocumentFileVM> DocumentFiles { get; set; }
        public IList<DocumentLinkVM> DocumentLinks { get; set; }
    }
}
