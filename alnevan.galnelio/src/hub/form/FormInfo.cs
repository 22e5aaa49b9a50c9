/*
 * Fluent description of a form. Name, title and type are plain strings in the property collection,
 * and the source entity is stored as a one-element entity array. Operations and the view event are
 * cached wrapper objects over nested property collections. Setters update both the cache and the
 * properties, and onPropertiesSet rebuilds the caches from stored properties. Culturize passes the
 * title and each operation label through a function supplied by the caller.
 */
using System;
using System.Linq;

namespace alnevan.galnelio.hub.form
{
	public class FormInfo : alnevan.galnelio.property.Propertied
	{
		#region Fields

		private static class Names 
		{
			public const string FormInfo = "FormInfo";
			public const string Name = "Name";
			public const string Title = "Title";
			public const string Type = "Type";
			public const string OperationInfos = "OperationInfos";
			public const string SourceEntityDataStrings = "SourceEntityDataStrings";
			public const string SourceEntityDataPack = "SourceEntityDataPack";
			public const string ViewEvent = "ViewEvent";
		}

		private OperationInfoCollection _operationInfos;

		private alnevan.galnelio.hub.view.ViewEvent _viewEvent;
		#endregion Fields

		public string Name() 
		{
			return this.Properties.String( Names.Name );
		}

		public FormInfo Name( string name ) 
		{
			this.Properties.String( Names.Name, name );
			return this;
		}

		public string Title() 
		{
			return this.Properties.String( Names.Title );
		}

		public FormInfo Title( string title ) 
		{
			this.Properties.String( Names.Title, title );
			return this;
		}

		/// <summary>
		/// Reads the stored entity array and returns its first element. It returns null when
		/// nothing is stored or the array is empty.
		/// </summary>
		public alnevan.galnelio.hub.entity.EntityData Source() 
		{
			alnevan.galnelio.hub.entity.EntityData[] source = Properties.EntityDatas( Names.SourceEntityDataStrings, Names.SourceEntityDataPack );
			if (source == null)
			{
				return null;
			}
			else
			{
				return source.FirstOrDefault();
			}
		}
        
		public FormInfo Source( alnevan.galnelio.hub.entity.EntityData source ) 
		{
			// A one-element array is stored even when source is null.
			Properties.EntityDatas( Names.SourceEntityDataStrings, Names.SourceEntityDataPack, new alnevan.galnelio.hub.entity.EntityData[] { source } );
			return this;
		}

		public string Type() 
		{
			return this.Properties.String( Names.Type );
		}

		public FormInfo Type( string type ) 
		{
			this.Properties.String( Names.Type, type );
			return this;
		}

		public alnevan.galnelio.hub.view.ViewEvent ViewEvent() 
		{
			return this._viewEvent;
		}

		public FormInfo ViewEvent( alnevan.galnelio.hub.view.ViewEvent viewEvent ) 
		{
			// A null event clears the cache and stores null under ViewEvent.
			this._viewEvent = viewEvent;
			this.Properties.Properties( Names.ViewEvent, viewEvent != null ? viewEvent.Properties : null );
			return this;
		}

		public alnevan.galnelio.collection.IOrdered<OperationInfo> Operations() 
		{
			alnevan.galnelio.collection.IOrdered<OperationInfo> operationInfos = this._operationInfos;
			if (operationInfos == null)
			{
				// Returns a shared empty ordered list when no operation has been added or loaded,
				// so callers can iterate without a null check.
				return alnevan.galnelio.collection.OrderedHelper<OperationInfo>.Empty;
			}
			else
			{
				return operationInfos;
			}
		}

		public FormInfo Operation( OperationInfo operation ) 
		{
			// The backing collection must exist before Add. The same operation added twice is
			// appended twice.
			this.createOperationInfos();
			this._operationInfos.Add( operation );

			return this;
		}

		private void createOperationInfos() 
		{
			if (this._operationInfos == null) 
			{
				// The nested OperationInfos collection is created under this instance's properties
				// only once, and later calls reuse the cached wrapper.
				this._operationInfos = new OperationInfoCollection( this.Properties.New( Names.OperationInfos ) );
			}
		}

		public FormInfo()
			: base( Names.FormInfo )
		{
		}

		public FormInfo( alnevan.galnelio.property.PropertyCollection properties ) 
			: base( properties )
		{
		}

		/// <summary>
		/// Each Label is replaced with the tokenizer's result, and so is Title. An unset Title or
		/// Label reaches the tokenizer as whatever the property read returns. The name, type,
		/// source and view event are left alone.
		/// </summary>
		public void Culturize( Func<string, string> tokenizer )
		{
			Title( tokenizer( Title() ) );

			foreach (OperationInfo operation in Operations() )
			{
				operation.Label( tokenizer( operation.Label() ) );
			}
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			// Unlike OperationInfo, these caches are not reset first, so a missing nested
			// collection leaves the previous wrapper in place.
			alnevan.galnelio.property.PropertyCollection operationInfos = this.Properties.Properties( Names.OperationInfos );
			if (operationInfos != null) 
			{
				this._operationInfos = new OperationInfoCollection( operationInfos );
			}

			alnevan.galnelio.property.PropertyCollection viewEvent = this.Properties.Properties( Names.ViewEvent );
			if (viewEvent != null) 
			{
				this._viewEvent = new alnevan.galnelio.hub.view.ViewEvent( viewEvent );
			}
		}
	}
}
