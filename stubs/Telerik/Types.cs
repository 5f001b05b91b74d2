// Stand-in for Telerik UI for Blazor's shared types (the commercial library can't be had): enums, grid command args, string filter matching
namespace Telerik.Blazor
{
   public enum StringFilterOperator { Contains, StartsWith }
}
namespace Telerik.Blazor.Components
{
   public enum GridEditMode { Popup }
   public class GridCommandEventArgs
   {
      public const string AddCommandName = "Add", SaveCommandName = "Save";
      public object Item { get; set; }
      public string CommandName { get; set; }
   }
}
namespace Telerik.DataSource
{
   public static class FilterMatcher
   {
      public static bool Matches(string text, Telerik.Blazor.StringFilterOperator op, string filter) =>
         string.IsNullOrEmpty(filter) || (op == Telerik.Blazor.StringFilterOperator.StartsWith
            ? (text ?? "").StartsWith(filter, StringComparison.OrdinalIgnoreCase)
            : (text ?? "").Contains(filter, StringComparison.OrdinalIgnoreCase));
   }
}
