/*
 * Callback signature for events that carry a PrintLabelEventArgs instance.
 */
namespace ElvaRel.Ctrls
{
    public delegate void PrintLabelEventHandler(object sender, PrintLabelEventArgs args);
}
