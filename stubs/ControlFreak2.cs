// Replacement for the ControlFreak2 touch-control package: a touch button whose press binding can be
// switched off. No touch input is read.
namespace ControlFreak2
{
    public class DigitalBinding
    {
        public bool enabled = true;
    }

    public class TouchButton : UnityEngine.Behaviour
    {
        public DigitalBinding pressBinding = new DigitalBinding();
        public override string ToString() { return base.ToString() + " press " + (pressBinding.enabled ? "on" : "off"); }
    }
}
