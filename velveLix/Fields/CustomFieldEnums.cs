/*
 * Custom-field enums; their implicit values run 0, 1, 2 and 0, 1.
 */
namespace velveLix.Fields
{
    public enum CustomFieldCategories { CustomSearch, AdvancedSearch, SortOrder }    
    public enum CustomFieldTypes { String, Int }
}
