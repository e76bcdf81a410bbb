/*
 * Holds one alert's settings in mutable fields (name, category id, keyword, an integer interval
 * and a sound flag), each exposed through a get/set property.
 */
namespace EventScheduler
{
    public class alert
    {
        string name;
        int catID;
        string keyword;
        int timeint;
        string catname;
        bool sound;

        /// <summary>
        /// Copies each argument into its field; category name is not a parameter, so catName stays
        /// null until its setter runs.
        /// </summary>
        public alert(string Name,int Catid,string Keyword,int Timeint,bool Sound)
        {
            name = Name;
            catID = Catid;
            keyword = Keyword;
            timeint = Timeint;
            sound = Sound;
        }
        public string Name
        {
            get { return name;}
            set {name =  value;}
        }

        /// <summary>
        /// Nothing here keeps this in step with CatID; each is set independently.
        /// </summary>
        public string catName
        {
            get { return catname; }
            set { catname = value; }
        }



        public int CatID
        {
            get { return catID; }
            set { catID = value; }
        }


        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        public int Timeint
        {
            get { return timeint; }
            set { timeint = value; }
        }
        public bool Sound
        {
            get { return sound; }
            set { sound = value; }
        }
        
    }
}
