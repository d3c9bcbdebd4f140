/*
 * A queued mail entry holding a MailType and content lines; the Exception overloads first run the
 * matching base overload, then append ex.ToString() as the last line.
 */
using static velveLix.Classess.Consts;
using velveLix.ViewModels;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class MailQueueVM : ItemVM
    {
        /// <summary>
        /// No constructor sets Created, so it stays DateTime.MinValue until assigned.
        /// </summary>
        public DateTime Created { get; set; }
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public MailType MailType { get; set; }
        /// <summary>
        /// [Required] only rejects a null list; an empty list passes.
        /// </summary>
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public List<string> ContentLines { get; set; }

        public MailQueueVM()
        {
        }

        public MailQueueVM(MailType mailType, string contentLine)
        {
            MailType = mailType;
            ContentLines = new List<string>();
            ContentLines.Add(contentLine);
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy, so the exception line is appended to the
        /// caller's list too.
        /// </summary>
        public MailQueueVM(MailType mailType, List<string> contentLines)
        {
            MailType = mailType;
            ContentLines = contentLines;
        }

        /// <summary>
        /// For example, "Send failed" gives the lines "Send failed" followed by the full exception
        /// text.
        /// </summary>
        public MailQueueVM(MailType mailType, string contentLine, Exception ex) : this(mailType, contentLine)
        {
            ContentLines.Add(ex.ToString());
        }

        public MailQueueVM(MailType mailType, List<string> contentLines, Exception ex) : this(mailType, contentLines)
        {
            ContentLines.Add(ex.ToString());
        }
    }
}
