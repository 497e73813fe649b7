/*
 * Holds an annotation of a document: its type, key, text and the fragments where it occurs, with a
 * weight that falls back to the occurrence count when none was assigned.
 */
using System.Collections.Generic;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Анотация
    /// </summary>
    public class Entity : ITextSource
    {
        internal Document owner;
        internal EntityType entityType;

        public Document Owner
        {
            get { return owner; }
        }

        private string text = "";

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// double.MinValue marks the weight as not assigned, so assigning that value again restores
        /// the fallback.
        /// </summary>
        private double weight = double.MinValue;

        public double Weight
        {
            get
            {
                if (weight != double.MinValue)
                {
                    return weight;
                }
                // With no weight assigned, an entity with three entries has a weight of 3.
                return Entries.Count;
            }
            set { weight = value; }
        }

        internal List<Fragment> entries = new List<Fragment>();

        public List<Fragment> Entries
        {
            get { return entries; }
        }

        internal string key = "";

        public string Key
        {
            get { return key; }
        }

        public EntityType EntityType
        {
            get { return entityType; }
        }

        /// <summary>
        /// The parameterless constructor leaves owner null and the entity type at its default
        /// value.
        /// </summary>
        public Entity()
        {
        }

        /// <summary>
        /// Конструктор сущности.
        /// </summary>
        public Entity(EntityType entityType, Document owner, string key, string text)
        {
            this.entityType = entityType;
            this.owner = owner;
            this.key = key;
            this.text = text;
        }

        /// <summary>
        /// The given list is kept by reference, so later changes the caller makes to it show up in
        /// Entries.
        /// </summary>
        public Entity(EntityType entityType, Document owner, string key, string text, List<Fragment> entries)
        {
            this.entityType = entityType;
            this.owner = owner;
            this.key = key;
            this.text = text;
            this.entries = entries;
        }
    }
}
