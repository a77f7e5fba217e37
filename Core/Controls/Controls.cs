/*
 * The framework's controls namespace, which parts import; its controls are in Core.
 */
namespace Core.Controls
{
}
