/*
 * Element whose ToString returns ShowName instead of the label.
 */
namespace TalneTor.Entity
{
    public class LevelElement : Element
    {
        public string ShowName { get; set; }

        public override string ToString()
        {
            return ShowName;
        }
    }
}
