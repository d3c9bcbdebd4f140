using System;
using System.Collections.Generic;

namespace velveLix.ViewModels
{
    /// <summary>
    ///  Obiekt przekazujący status operacji, komunikat oraz error
    /// </summary>
    public class ResultVM
    {
        /// <summary>
        /// Status operacji
        /// </summary>
        public enum StatusEnum
        {
            /// <summary>
            /// None is the enum's zero value, so a new ResultVM reports None.
            /// </summary>
            None,

            OK,

            Warning,

            Error,

            NotFound,

            ModelError
        }
        /// <summary>
        /// Właściwość przekazuje status operacji
        /// </summary>
        public StatusEnum Status { get; set; }

        /// <summary>
        /// Właściwość przekazuje komunikat do wyświetlenia w widoku
        /// </summary>
        public string Message { get; set; }
        
        /// <summary>
        /// Komunikaty jako lista do wyświetlenia
        /// </summary>
        public List<string> MessageItems { get; set; }
        
        /// <summary>
        /// Właściwość przekazuje informację o wyjątku
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// MessageItems starts as an empty list rather than null.
        /// </summary>
        public ResultVM()
        {
            this.MessageItems = new List<string>();
        }

        /// <summary>
        /// Metoda czyści resultVM
        /// </summary>
        public void ClearResult()
        {
            // MessageItems is left untouched here; only Status, Message and Exception are reset.
            this.Status = StatusEnum.None;
            this.Message = string.Empty;
            this.Exception = null;
        }

        /// <summary>
        /// Metoda ustawia resultVM
        /// </summary>
        /// <param name="status">Status</param>
        public void SetResult(StatusEnum status)
        {
            // The shorter overloads overwrite any earlier Message with an empty string and any
            // earlier Exception with null.
            SetResult(status, string.Empty, null);
        }

        /// <summary>
        /// Metoda ustawia resultVM
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="message">Komunikat</param>
        public void SetResult(StatusEnum status, string message)
        {
            SetResult(status, message, null);
        }

        /// <summary>
        /// Metoda ustawia resultVM
        /// </summary>
        /// <param name="status">Status</param>
        /// <param name="message">Komunikat</param>
        public void SetResult(StatusEnum status, string message, Exception exception)
        {
            this.Status = status;
            this.Message = message;
            this.Exception = exception;
        }
    }
}
