/*
 * Tests names against a regular expression built once from the pattern.
 */
using System.Text.RegularExpressions;

namespace Seldelor.Resources.Definitions
{
  internal class NamingRule : INamingRule
  {
    private string _namingPattern;
    private Regex _namingRegex;

    public string Pattern { get { return _namingPattern; } }

    public NamingRule(string namingPattern)
    {
      Verify.NotWhiteSpace(namingPattern, "namingPattern");

      _namingPattern = namingPattern;
      // Singleline makes '.' match newlines as well, and an invalid pattern throws here, at
      // construction.
      _namingRegex = new Regex(namingPattern, RegexOptions.Singleline);
    }

    public bool IsSatisfiedBy(string name)
    {
      // IsMatch is unanchored, so the pattern can match anywhere in the name unless it uses ^ and
      // $. Null or empty names never satisfy the rule.
      return !string.IsNullOrEmpty(name) && _namingRegex.IsMatch(name);
    }
  }
}
