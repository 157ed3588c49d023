/*
 * A two-state flag that chooses whether vaults are shown or hidden.
 */
namespace MgtUI
{
  internal enum VaultsVisibilityStatus
  {
    Show,

    Hide,
  }
}
