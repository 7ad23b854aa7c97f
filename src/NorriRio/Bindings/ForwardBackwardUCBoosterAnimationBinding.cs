/*
 * Exposes Forward, which is true only when an int property is bound through this binding's path
 * and its bit with value 2 is clear.
 */
using EZData;

namespace NorriRio.Bindings {
    public class ForwardBackwardUCBoosterAnimationBinding : NguiBindingExtended {  
        private Property<int> property;

        protected override void Bind() {
            property = FindProperty<int>(GetPath(null));  
        }

        protected override void Unbind() {   
            property = null;
        }

        public bool Forward {
            get {
                // Example: a value of 5 leaves bit 2 clear and gives true, and a value of 6 gives
                // false.
                if (property == null || (property.GetValue() & 2) != 0) {
                    return false;
                }
                return true;
            }
        }
    }
}
