/*
 * Inherits all list state and request handling from BaseFields unchanged.
 */
using velveLix.Extensions;
using Microsoft.AspNetCore.Http;

namespace velveLix.Fields
{
    public class DefaultFields : BaseFields
    {
    }
}
