using alnevan.galnelio.entity;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.task
{
	/// <summary>
	/// CreateTaskContextScope
	/// </summary>
	public class CreateTaskContextScope : ThreadContext<CreateTaskContextScope>
	{
		/// <summary>
		/// Gets the source entity.
		/// </summary>
		public Entity SourceEntity { get; protected set; }

		/// <summary>
		/// Gets the local contact entity.
		/// </summary>
		public Entity LocalContactEntity { get; protected set; }

		/// <summary>
		/// CreateTaskContextScope
		/// </summary>
		public CreateTaskContextScope(Entity sourceEntity, Entity localContactEntity)
		{
			// The base constructor has already made this instance Current before these are set, so
			// the entities are visible through Current right after construction.
			SourceEntity = sourceEntity;
			LocalContactEntity = localContactEntity;
		}

		/// <summary>
		/// GetSourceEntity
		/// </summary>
		/// <returns></returns>
		public Entity GetSourceEntity()
		{
			return SourceEntity;
		}

		/// <summary>
		/// GetLocalContactEntity
		/// </summary>
		/// <returns></returns>
		public Entity GetLocalContactEntity()
		{
			return LocalContactEntity;
		}
	}
}
