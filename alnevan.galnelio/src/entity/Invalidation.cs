/*
 * Holds one path string; the copy constructor takes the path from another instance.
 */
namespace alnevan.galnelio.entity
{
    public class Invalidation
    {
        string _path;
        public string Path { get { return _path; } set { _path = value; } }

        public Invalidation() { }

        public Invalidation(Invalidation invalidation)
        {
            Path = invalidation.Path;
        }
    }
}
