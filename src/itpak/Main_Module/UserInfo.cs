/*
 * User record mapped to JSON by Newtonsoft.Json, using the lower-case key names given in the
 * attributes.
 */
using System.Collections.Generic;

namespace itpak.Main_Module
{
    public class UserInfo
    {
        [Newtonsoft.Json.JsonProperty("id")]  
        public string Id { get; set; }
        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }
        [Newtonsoft.Json.JsonProperty("passwd")]
        public string Passwd { get; set; }
        /// <summary>
        /// Both lists start empty, so a record read from JSON that lacks these keys has empty lists
        /// rather than null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("passwdhistory")]
        public List<string> PasswdHistory { get; set; } = new List<string>();

        [Newtonsoft.Json.JsonProperty("useItnSerialno")]
        public string UseItnSerialno { get; set; }

        /// <summary>
        /// Defaults to false when the key is absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("deleteFlg")]
        public bool DeleteFlag { get; set; }

        [Newtonsoft.Json.JsonProperty("deletedhistory")]
        public List<string> DeleteHistory { get; set; } = new List<string>();
    }
}
