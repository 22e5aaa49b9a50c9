/*
 * Carries a token definition made of four strings (Name, Path, Token and Format), none of which is
 * checked. The copy constructor assigns each string across, and EntityDef's copy constructor uses
 * it when copying its token list.
 */
using System;

namespace alnevan.galnelio.entity
{
    public class EntityDefToken
    {
        private String _name;
        private String _path;
        private String _token;
        private String _format;

        public EntityDefToken()
        {

        }

        public EntityDefToken(EntityDefToken token)
        {
            this.Name = token.Name;
            this.Path = token.Path;
            this.Token = token.Token;
            this.Format = token.Format;
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public String Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public String Token
        {
            get { return _token; }
            set { _token = value; }
        }

        public String Format
        {
            get { return _format; }
            set { _format = value; }
        }
    }
}
