/*
 * Holds the result of a Windows shell recycle bin query: the total size and item count, both as
 * 64-bit unsigned values.
 */
namespace PELRIMEX.API {
//*************************************************************************************************/
//
//                                        Import dll
//
//*************************************************************************************************/
using System.Collections; //Reqd for ArrayList
using System.Resources;
using System.Windows.Forms;

/*========================================================================== */
/*                                         [Import Shell]                   */ 
/*========================================================================== */

    public struct SHQUERYRBINFO {
        /// <summary>
        /// Set to this structure's size in bytes before the query, so the shell can check which
        /// layout it was given.
        /// </summary>
        public int  cbSize;
        public ulong i64Size;
        public ulong i64NumItems;
    };

}
