/*
 * Error page model: the request id and labelled diagnostic values that HomeController.Error fills
 * in.
 */
using System.Collections.Generic;

namespace velveLix.Models
{
    public class ErrorViewModel
    {
        public string RequestId { get; set; }

        public Dictionary<string, string> Messages { get; set; }
    }
}
