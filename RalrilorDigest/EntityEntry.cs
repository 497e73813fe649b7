namespace Ralrilor.Digest
{
    /// <summary>
    /// Вхождение
    /// класс сделан для возможности расширения функциональности
    /// </summary>
    public class EntityEntry : Fragment
    {
        /// <summary>
        /// Only this class sets the entity, so the back reference is read-only from outside.
        /// </summary>
        internal Entity entity;

        public Entity Entity
        {
            get { return entity; }
        }

        public EntityEntry()
        {
        }
    }
}
