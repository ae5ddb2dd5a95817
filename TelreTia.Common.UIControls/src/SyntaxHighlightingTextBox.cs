using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// How a highlight descriptor finds its text
	/// </summary>
	public enum DescriptorRecognition
	{
		/// <summary>
		/// A whole word between separators
		/// </summary>
		Word,
		/// <summary>
		/// The token as plain text
		/// </summary>
		Regular,
		/// <summary>
		/// The token is a regular expression
		/// </summary>
		PatternMatch
	}

	/// <summary>
	/// How far a highlight reaches from where its token is found
	/// </summary>
	public enum DescriptorType
	{
		/// <summary>
		/// The token itself (up to the close token when one is given), on one line
		/// </summary>
		SameLineOnly,
		/// <summary>
		/// From the token to the close token, across lines
		/// </summary>
		StartEndMultiline,
		/// <summary>
		/// From the token to the next separator
		/// </summary>
		DelimiterTillTerminatorSymbol
	}

	/// <summary>
	/// A RichTextBox that colours its text by the descriptors added to it. Words are painted first,
	/// the other descriptors over them in the order they were added.
	/// </summary>
	public class SyntaxHighlightingTextBox : RichTextBox
	{
		private class HighlightDescriptor
		{
			public DescriptorRecognition Recognition;
			public string Token;
			public DescriptorType Type;
			public string CloseToken;
			public Color Color;
			public Font Font;
			public bool IgnoreCase;
		}

		private readonly List<char> m_Seperators = new List<char>();
		private readonly List<HighlightDescriptor> m_Descriptors = new List<HighlightDescriptor>();
		private bool m_Highlighting;

		/// <summary>
		/// Gets the characters that separate words
		/// </summary>
		public List<char> Seperators
		{
			get { return m_Seperators; }
		}

		public void AddHighlightDescriptor(DescriptorRecognition recognition, string token, DescriptorType type, Color color, Font font, bool ignoreCase)
		{
			AddHighlightDescriptor(recognition, token, type, null, color, font, ignoreCase);
		}

		/// <summary>
		/// Adds a rule: text found by recognition and type is shown in color and font (null keeps the box's font)
		/// </summary>
		public void AddHighlightDescriptor(DescriptorRecognition recognition, string token, DescriptorType type, string closeToken, Color color, Font font, bool ignoreCase)
		{
			if (string.IsNullOrEmpty(token)) throw new ArgumentException("A descriptor needs a token.", "token");
			HighlightDescriptor descriptor = new HighlightDescriptor();
			descriptor.Recognition = recognition;
			descriptor.Token = token;
			descriptor.Type = type;
			descriptor.CloseToken = closeToken;
			descriptor.Color = color;
			descriptor.Font = font;
			descriptor.IgnoreCase = ignoreCase;
			m_Descriptors.Add(descriptor);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Highlight();
		}

		/// <summary>
		/// Colours the whole text again
		/// </summary>
		private void Highlight()
		{
			if (m_Highlighting) return;
			m_Highlighting = true;
			int selectionStart = SelectionStart;
			int selectionLength = SelectionLength;
			try
			{
				string text = Text;
				SelectAll();
				SelectionColor = ForeColor;
				SelectionFont = Font;
				if (text.Length == 0 || m_Descriptors.Count == 0) return;

				HighlightWords(text);
				foreach (HighlightDescriptor descriptor in m_Descriptors)
				{
					if (descriptor.Recognition == DescriptorRecognition.Word) continue;
					foreach (KeyValuePair<int, int> span in FindSpans(descriptor, text))
						PaintSpan(span.Key, span.Value, descriptor);
				}
			}
			finally
			{
				Select(selectionStart, selectionLength);
				m_Highlighting = false;
			}
		}

		private void HighlightWords(string text)
		{
			Dictionary<string, HighlightDescriptor> exact = new Dictionary<string, HighlightDescriptor>(StringComparer.Ordinal);
			Dictionary<string, HighlightDescriptor> anyCase = new Dictionary<string, HighlightDescriptor>(StringComparer.OrdinalIgnoreCase);
			foreach (HighlightDescriptor descriptor in m_Descriptors)
			{
				if (descriptor.Recognition != DescriptorRecognition.Word) continue;
				if (descriptor.IgnoreCase) anyCase[descriptor.Token] = descriptor;
				else exact[descriptor.Token] = descriptor;
			}
			if (exact.Count == 0 && anyCase.Count == 0) return;

			char[] separators = m_Seperators.ToArray();
			int start = 0;
			while (start < text.Length)
			{
				int end = separators.Length == 0 ? -1 : text.IndexOfAny(separators, start);
				if (end < 0) end = text.Length;
				if (end > start)
				{
					string word = text.Substring(start, end - start);
					HighlightDescriptor descriptor;
					if (exact.TryGetValue(word, out descriptor) || anyCase.TryGetValue(word, out descriptor))
						PaintSpan(start, end - start, descriptor);
				}
				start = end + 1;
			}
		}

		private IEnumerable<KeyValuePair<int, int>> FindSpans(HighlightDescriptor descriptor, string text)
		{
			StringComparison comparison = descriptor.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			if (descriptor.Recognition == DescriptorRecognition.PatternMatch)
			{
				RegexOptions options = RegexOptions.Multiline | (descriptor.IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
				foreach (Match match in Regex.Matches(text, descriptor.Token, options))
				{
					if (match.Length == 0) continue;
					if (descriptor.Type == DescriptorType.SameLineOnly && match.Value.IndexOf('\n') >= 0) continue;
					int length = descriptor.Type == DescriptorType.DelimiterTillTerminatorSymbol ? TillSeparator(text, match.Index + match.Length) - match.Index : match.Length;
					yield return new KeyValuePair<int, int>(match.Index, length);
				}
				yield break;
			}

			int position = 0;
			while (position < text.Length)
			{
				int index = text.IndexOf(descriptor.Token, position, comparison);
				if (index < 0) yield break;
				int after = index + descriptor.Token.Length;
				int end;
				if (descriptor.Type == DescriptorType.DelimiterTillTerminatorSymbol)
				{
					end = TillSeparator(text, after);
				}
				else if (string.IsNullOrEmpty(descriptor.CloseToken))
				{
					end = after;
				}
				else
				{
					int close = text.IndexOf(descriptor.CloseToken, after, comparison);
					int lineEnd = text.IndexOf('\n', after);
					if (descriptor.Type == DescriptorType.SameLineOnly && lineEnd >= 0 && (close < 0 || close > lineEnd))
						end = lineEnd;
					else
						end = close < 0 ? text.Length : close + descriptor.CloseToken.Length;
				}
				yield return new KeyValuePair<int, int>(index, end - index);
				position = Math.Max(end, after);
			}
		}

		private int TillSeparator(string text, int from)
		{
			int end = m_Seperators.Count == 0 ? -1 : text.IndexOfAny(m_Seperators.ToArray(), from);
			return end < 0 ? text.Length : end;
		}

		private void PaintSpan(int start, int length, HighlightDescriptor descriptor)
		{
			Select(start, length);
			SelectionColor = descriptor.Color;
			if (descriptor.Font != null) SelectionFont = descriptor.Font;
		}
	}
}
