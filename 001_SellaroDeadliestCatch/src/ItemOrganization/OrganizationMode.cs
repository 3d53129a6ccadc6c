/*
 * Three ordering choices for organizing: first, last or closest.
 */
namespace Sellaro.DeadliestCatch.ItemOrganization
{
    public enum OrganizationMode
    {
        First,
        Last,
        Closest
    }
}
