using strange.extensions.pool.impl;

namespace strange.extensions.command.api
{
	/// <summary>
	/// Binder that can reuse command instances through a pool per type; see usePooling for the
	/// reset requirement.
	/// </summary>
	public interface IPooledCommandBinder
	{
		Pool<T> GetPool<T>();

		/// Whether or not to Pool commands.
		/// Pooling can occasionally cause unwanted behavior if Commands are unaware they
		/// are inheriting values from a prior instance.
		/// It's recommended that you either turn this off or make sure that any variable
		/// you set in your Command is nulled in Command.Restore().
		bool usePooling { get; set; }		
	}
}
