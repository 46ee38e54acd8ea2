/*
 * Holds one emperor row of name, city count, reputation and title as private fields behind plain
 * properties, each tagged with a DataField named after its field. Serializable lets runtime
 * serializers copy the fields.
 */
using System;
namespace MiscServer
{
	/// <summary>
	/// With Title Info
	/// </summary>
	[Serializable()]
	public class EmperorInfo2
	{
        private string emperorName;
        /// <summary>
        /// City count and reputation are long, so values beyond the Int32 range fit.
        /// </summary>
        private long cityCount;
        private long reputation;
        private string title;

        [DataField("emperorName")]
        public string EmperorName
        {
	        get{ return emperorName;}
	        set{ emperorName = value;}
        }

        [DataField("cityCount")]
        public long CityCount
        {
	        get{ return cityCount;}
	        set{ cityCount = value;}
        }

        [DataField("reputation")]
        public long Reputation
        {
	        get{ return reputation;}
	        set{ reputation = value;}
        }

        [DataField("title")]
        public string Title
        {
	        get{ return title;}
	        set{ title = value;}
        }
	}
}
