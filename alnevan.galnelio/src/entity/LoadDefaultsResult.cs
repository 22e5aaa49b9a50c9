namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Pairs an EntityDefaultContext with an EntitySet from a defaults load.
    /// </summary>
    public class LoadDefaultsResult 
    {
        public EntityDefaultContext EntityDefaultContext { get; set; }
        public EntitySet EntitySet { get; set; }


        public LoadDefaultsResult()
        { }

        /// <summary>
        /// Builds new context and set objects from the source's members, and leaves null members
        /// null.
        /// </summary>
        public LoadDefaultsResult(LoadDefaultsResult loadDefaultResult)
        {
            if(loadDefaultResult.EntityDefaultContext != null)
                this.EntityDefaultContext = new EntityDefaultContext(loadDefaultResult.EntityDefaultContext);

            if(loadDefaultResult.EntitySet != null)
                this.EntitySet = new EntitySet(loadDefaultResult.EntitySet, true);
        }
    }
}
