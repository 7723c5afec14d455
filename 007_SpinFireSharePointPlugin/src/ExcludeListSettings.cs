/*
 * Holds one exclude-list entry, made of a type number, a URL and a date kept as text. Clear resets
 * it to 0 and empty strings, and Set and Get copy all three fields in or out.
 */
namespace SpinFireSharePointPlugin
{
    public class ExcludeListSettings
    {
        public int excludeType;
        public string excludeURL;
        public string excludeDate;

        public void Clear()
        {
            this.excludeType = 0;
            this.excludeURL = "";
            this.excludeDate = "";
        }

        /// <summary>
        /// Set copies from the argument into this object. Get copies from this object into the
        /// argument.
        /// </summary>
        public void Set(ExcludeListSettings initStruct)
        {
            this.excludeType = initStruct.excludeType;
            this.excludeURL = initStruct.excludeURL;
            this.excludeDate = initStruct.excludeDate;
        }

        public void Get(ExcludeListSettings initStruct)
        {
            initStruct.excludeType = this.excludeType;
            initStruct.excludeURL = this.excludeURL;
            initStruct.excludeDate = this.excludeDate;
        }
    }
}
