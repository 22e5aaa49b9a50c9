/*
 * Collects a tree of Select entries for a SelectBuilderSource. Calls made while no entity is open
 * go straight to Source.AddSelect. BeginEntity adds a Select and pushes it on a stack, so later
 * Select calls add to the Attributes of the innermost open entity until EndEntity pops it. Every
 * method returns this, so calls chain, and each BeginEntity needs a matching EndEntity; Entity
 * wraps that pair around a callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;

namespace alnevan.galnelio.data.builder
{
    public class SelectBuilder
    {
        /// <summary>
        /// Open entities, innermost on top; while it is empty, selects go to Source.
        /// </summary>
        private Stack<Select> _buildList = new Stack<Select>();

        private SelectBuilderSource _source;
        public SelectBuilderSource Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public SelectBuilder(SelectBuilderSource source)
        {
            Source = source;
        }

        public SelectBuilder Select(string attribute)
        {
            if (_buildList.Count == 0)
            {
                Source.AddSelect(attribute);
            }
            else
            {
                _buildList.Peek().Attributes.Add(new Select { Name = attribute });
            }
            return this;
        }

        public SelectBuilder Select(params string[] attributes)
        {
            // The cast makes the call bind to the IEnumerable<string> overload. Passing the
            // string[] directly would pick this params overload again and recurse without end.
            return this.Select(attributes as IEnumerable<string>);
        }

        public SelectBuilder Select(IEnumerable<string> attributes)
        {
            if (_buildList.Count == 0)
            {
                foreach (string attribute in attributes)
                {
                    Source.AddSelect(attribute);
                }
            }
            else
            {
                var currentEntityDef = _buildList.Peek();
                foreach (string attribute in attributes)
                {
                    currentEntityDef.Attributes.Add(new Select { Name = attribute });
                }
            }
            return this;
        }

        public SelectBuilder SelectAliased(string name, string alias)
        {
            if (_buildList.Count == 0)
            {
                Source.AddSelect(new Select { Name = name, Alias = alias });
            }
            else
            {
                _buildList.Peek().Attributes.Add(new Select { Name = name, Alias = alias });
            }
            return this;
        }

        /// <summary>
        /// Each attribute gets an alias made of the given prefix, a dot and its own name: alias "c"
        /// with attributes "id" and "name" gives aliases "c.id" and "c.name".
        /// </summary>
        public SelectBuilder SelectWithAlias(string alias, params string[] attributes)
        {
            if (_buildList.Count == 0)
            {
                foreach (string attribute in attributes)
                {
                    Source.AddSelect(new Select { Name = attribute, Alias = string.Format("{0}.{1}", alias, attribute) });
                }
            }
            else
            {
                var currentEntityDef = _buildList.Peek();
                foreach (string attribute in attributes)
                {
                    currentEntityDef.Attributes.Add(new Select { Name = attribute, Alias = string.Format("{0}.{1}", alias, attribute) });
                }
            }
            return this;
        }

        /// <summary>
        /// Runs selection between BeginEntity and EndEntity, so the selects it makes land inside
        /// this entity. A null selection leaves an entity with no attributes.
        /// </summary>
        public SelectBuilder Entity(string attribute, Action<SelectBuilder> selection)
        {
            BeginEntity(attribute);
            if (selection != null)
            {
                selection(this);
            }
            EndEntity();
            return this;
        }

        /// <summary>
        /// Uses the attribute as both path and alias, with an empty linked entity def name.
        /// </summary>
        public SelectBuilder BeginEntity(string attribute)
        {
            return BeginEntity(attribute, attribute, string.Empty);
        }

        public SelectBuilder BeginEntity(string path, string alias)
        {
            return BeginEntity(path, alias, string.Empty);
        }

        public SelectBuilder BeginEntity(string path, string alias, string linkedEntityDefName)
        {
            var select = new Select { Name = path, Alias = alias, LinkedEntityDef = linkedEntityDefName };
            if (_buildList.Count == 0)
            {
                Source.AddSelect(select);                
            }
            else
            {
                _buildList.Peek().Attributes.Add(select);
            }
            // The entry is pushed only after it is attached to its parent, so the entity itself
            // sits at the outer level and only later selects go inside it.
            _buildList.Push(select);
            return this;
        }

        public SelectBuilder EndEntity()
        {
            // Stack.Pop throws InvalidOperationException when no entity is open, so calls must
            // stay balanced with BeginEntity.
            _buildList.Pop();
            return this;
        }
    }


}
