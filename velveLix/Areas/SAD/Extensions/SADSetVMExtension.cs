using velveLix.Areas.SAD.Classess;
using velveLix.Areas.SAD.ViewModels;
using System;

namespace velveLix.Areas.SAD.Extensions
{
    /// <summary>
    /// Status icons of a declaration set.
    /// </summary>
    public static class SADSetVMExtension
    {
        /// <summary>
        /// "/images/StatusZgloszenia/&lt;ECS status name&gt;.png", or "" when the status is missing or
        /// unknown.
        /// </summary>
        public static string GetStatusECSIkona(this SADSetVM set)
        {
            if (set.STATUSECS is { } status && Enum.IsDefined(typeof(SADConsts.StatusECS), (int)status))
            {
                return "/images/StatusZgloszenia/" + (SADConsts.StatusECS)status + ".png";
            }
            return string.Empty;
        }

        /// <summary>
        /// "/images/StatusZgloszenia/&lt;release state name&gt;.png", or "" when the state is missing or
        /// unknown.
        /// </summary>
        public static string GetCzyZwolnionyIkona(this SADSetVM set)
        {
            if (set.CZYZWOLNIONY is { } state && Enum.IsDefined(typeof(SADConsts.SADReleaseState), (int)state))
            {
                return "/images/StatusZgloszenia/" + (SADConsts.SADReleaseState)state + ".png";
            }
            return string.Empty;
        }
    }
}
