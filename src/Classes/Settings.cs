/*
 * Choices for where separators show: none, above, below or both.
 */
namespace AIM_Controller.Classes
{
    public enum ShowSeperators
    {
        None,
        Above,
        Below,
        Both
    }
}
