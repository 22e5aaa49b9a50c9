using System;
namespace alnevan.galnelio.utility
{
	/// <summary>
	/// This interface provides the interface required for objects that return from a query.
	/// </summary>
	public interface IResult
	{
        /// <summary>
        /// Executes the command
        /// </summary>
        void Execute();

        /// <summary>
        /// Event triggered when an execution has completed.
        /// </summary>
        event EventHandler Completed;
    }
}
