/*
 * Defines an entity flow as an app resource: source and target entity definitions, a target app
 * group, view and workflow, a source view, an existing-items data source, Where conditions,
 * mappings, reference linking settings, optional post-action directives and a disabled flag. The
 * parameterless constructor starts with empty condition and mapping lists and new reference
 * settings, but with no post actions. The copy constructor gives the copy its own lists, its own
 * settings object and its own directive collection.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entityflow {
	[Loader(typeof(EntityFlowLoader))]
	public class EntityFlow : AppResourceBase {
		private EntityFlowReferenceSettings _referenceLinkingSettings;
		private string _sourceEntityDef;
		private string _targetEntityDef;
		private string _targetAppGroup;
		private string _targetView;
		private string _targetWorkflow;
		private string _sourceView;
		private string _existingItemsDataSource;
		private List<Conditional> _where;
		private List<EntityFlowMapping> _mappings;
		private EntityFlowActionDirectiveCollection _postActionDirectives;
		private bool _disabled;

		public EntityFlowReferenceSettings ReferenceLinkingSettings {
			get { return _referenceLinkingSettings; }
			set { _referenceLinkingSettings = value; }
		}

		public string SourceEntityDef {
			get { return _sourceEntityDef; }
			set { _sourceEntityDef = value; }
		}

		public string TargetEntityDef {
			get { return _targetEntityDef; }
			set { _targetEntityDef = value; }
		}

		public string TargetAppGroup {
			get { return _targetAppGroup; }
			set { _targetAppGroup = value; }
		}

		public string TargetView {
			get { return _targetView; }
			set { _targetView = value; }
		}

		public string TargetWorkflow {
			get { return _targetWorkflow; }
			set { _targetWorkflow = value; }
		}

		public string SourceView {
			get { return _sourceView; }
			set { _sourceView = value; }
		}

		public string ExistingItemsDataSource {
			get { return _existingItemsDataSource; }
			set { _existingItemsDataSource = value; }
		}

		public List<Conditional> Where {
			get { return _where; }
			set { _where = value; }
		}

		public List<EntityFlowMapping> Mappings {
			get { return _mappings; }
			set { _mappings = value; }
		}

		public EntityFlowActionDirectiveCollection PostActions {
			get { return _postActionDirectives; }
			set { _postActionDirectives = value; }
		}

		public bool Disabled {
			get { return _disabled; }
			set { _disabled = value; }
		}

		public EntityFlow() {
			Where = new List<Conditional>();
			Mappings = new List<EntityFlowMapping>();
			ReferenceLinkingSettings = new EntityFlowReferenceSettings();
		}

		/// <summary>
		/// Calls base(entityFlow) rather than this(), so the list set-up is repeated here. The
		/// source's Where and Mappings must be non-null, because they are enumerated without a
		/// check.
		/// </summary>
		public EntityFlow( EntityFlow entityFlow )
			: base( entityFlow ) {
			Where = new List<Conditional>();
			Mappings = new List<EntityFlowMapping>();
			ReferenceLinkingSettings = new EntityFlowReferenceSettings( entityFlow.ReferenceLinkingSettings );

			SourceEntityDef = entityFlow.SourceEntityDef;
			TargetEntityDef = entityFlow.TargetEntityDef;
			TargetAppGroup = entityFlow.TargetAppGroup;
			TargetView = entityFlow.TargetView;
			TargetWorkflow = entityFlow.TargetWorkflow;
			SourceView = entityFlow.SourceView;
			ExistingItemsDataSource = entityFlow.ExistingItemsDataSource;
			Disabled = entityFlow.Disabled;

			// Each condition and mapping is rebuilt through its copy constructor instead of
			// sharing the instance.
			foreach ( Conditional condition in entityFlow.Where ) {
				Where.Add( new Conditional( condition ) );
			}

			foreach ( EntityFlowMapping mapping in entityFlow.Mappings ) {
				Mappings.Add( new EntityFlowMapping( mapping ) );
			}

			// Post actions are copied only when present and non-empty, by wrapping a new
			// PropertyCollection built from the source's properties. Otherwise PostActions stays
			// null, even when the source held an empty collection.
			if ( entityFlow.PostActions != null && entityFlow.PostActions.Count() > 0 ) {
				var properties = new property.PropertyCollection( entityFlow.PostActions.Properties );
				PostActions = new EntityFlowActionDirectiveCollection( properties );
			}
		}
	}
}
