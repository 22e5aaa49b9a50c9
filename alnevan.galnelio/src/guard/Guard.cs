/*
 * Holds a guard definition loaded through GuardLoader: the entity definition it applies to, the
 * operation it covers, a list of conditions and an optional error message. The copy constructor
 * copies the conditions and the message into new objects, so editing the copy's conditions or
 * message leaves the source untouched.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition;
using alnevan.galnelio.guard.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.message;

namespace alnevan.galnelio.guard
{
    [Loader(typeof(GuardLoader))]
    public class Guard : AppResourceBase
    {
        string _entityDef;
        GuardOperation _operation;
        List<Conditional> _where;
        ErrorMessage _error;

        public string EntityDef
        {
            get { return _entityDef; }
            set { _entityDef = value; }
        }

        public GuardOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public List<Conditional> Where
        {
            get { return _where; }
            set {_where = value; }
        }

        public ErrorMessage Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public Guard()
        {
        }

        /// <summary>
        /// The copy always ends up with a non-null Where list, empty when the source had none,
        /// while Error stays null unless the source had one.
        /// </summary>
        public Guard(Guard guard) : base(guard)
        {
            EntityDef = guard.EntityDef;
            Operation = guard.Operation;
            Where = new List<Conditional>();
            if (guard.Where != null)
            {
                foreach (Conditional c in guard.Where)
                {
                    Where.Add(new Conditional(c));
                }
            }
            if (guard.Error != null)
            {
                Error = new ErrorMessage(guard.Error);
            }
        }
    }
}
