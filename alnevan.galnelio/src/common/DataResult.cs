/*
 * A result that carries a typed payload alongside the base Result's status, built from a payload,
 * from another result, or from an error caption and details.
 */
namespace alnevan.galnelio.common
{
    public class DataResult<T> : Result
    {
        #region Properties

        public T Result { get; set; }

        #endregion

        #region Constructors

        public DataResult() { }

        public DataResult(Result result)
            : base(result) { }

        public DataResult(T result)
        {
            Result = result;
        }

        public DataResult(string errorCaption, string errorDetails)
            : base(errorCaption, errorDetails) { }

        #endregion
    }
}
