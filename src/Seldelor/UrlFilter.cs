/*
 * Decides whether a URL path is excluded by any of a set of case-insensitive regular expressions,
 * and memoizes the verdict per lowercased path under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Seldelor
{
	internal class UrlFilter
	{
		public IEnumerable<string> Exclusions
		{
			// Lists only paths already seen and found excluded, copied under the lock.
			get { lock (_urlCache) return _urlCache.Where(item => item.Value).Select(item => item.Key).ToList(); }
		}

		/// <summary>
		/// The cache is emptied when it holds this many paths, so distinct request paths cannot grow
		/// it without bound.
		/// </summary>
		private const int MaxCachedUrls = 1000;

		private readonly IDictionary<string, bool> _urlCache = new Dictionary<string, bool>();
		private readonly IList<Regex> _filters = new List<Regex>();

		public UrlFilter(IEnumerable<string> filterPatterns)
		{
			Verify.NotNull(filterPatterns, "filterPatterns");

			foreach (var pattern in filterPatterns)
				_filters.Add(new Regex(pattern, RegexOptions.IgnoreCase));
		}

		public bool Excludes(Uri url)
		{
			lock (_urlCache)
			{
				var absoluteUrl = url.AbsolutePath.ToLowerInvariant();

				bool isExcluded;

				if (_urlCache.TryGetValue(absoluteUrl, out isExcluded))
					return isExcluded;

				// Patterns match anywhere in the path unless anchored. For example, "\.min\.js$"
				// excludes "/Scripts/App.MIN.js" through its lowercased form. With no patterns,
				// nothing is excluded.
				isExcluded = _filters.Any(filter => filter.IsMatch(absoluteUrl));

				// With 1000 entries, a new path empties the cache and is then stored alone.
				if (_urlCache.Count >= MaxCachedUrls)
					_urlCache.Clear();

				_urlCache.Add(absoluteUrl, isExcluded);

				return isExcluded;
			}
		}
	}
}
