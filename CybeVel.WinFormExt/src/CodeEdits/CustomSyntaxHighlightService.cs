using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;

namespace CybeVel.WinFormExt.CodeEdits
{
    /// <summary>
    /// SQL highlighting for a rich edit document. The text is cut into tokens that together cover
    /// all of it: keywords (blue; "ORDER BY" and "GROUP BY" are one token each), string literals
    /// (red), comments (green) and the plain text between them (black), in text order.
    /// AllTokens also serves SQLCodeEdit, which splits a statement into its clauses at the keyword
    /// tokens.
    /// </summary>
    public class CustomSyntaxHighlightService : ISyntaxHighlightService
    {
        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ADD", "ALL", "ALTER", "AND", "ANY", "AS", "ASC", "BEGIN", "BETWEEN", "BY", "CASE", "CAST", "CONVERT",
            "CREATE", "CROSS", "DECLARE", "DEFAULT", "DELETE", "DESC", "DISTINCT", "DROP", "ELSE", "END", "EXEC",
            "EXECUTE", "EXISTS", "FETCH", "FOR", "FROM", "FULL", "FUNCTION", "HAVING", "IF", "IN", "INNER", "INSERT",
            "INTO", "IS", "JOIN", "LEFT", "LIKE", "NOLOCK", "NOT", "NULL", "OFFSET", "ON", "OR", "OUTER", "OVER",
            "PARTITION", "PROCEDURE", "RETURN", "RIGHT", "ROWS", "SELECT", "SET", "TABLE", "THEN", "TOP", "UNION",
            "UPDATE", "VALUES", "VIEW", "WHEN", "WHERE", "WITH"
        };

        // One alternative per kind; bracketed names are matched only so that [Select] stays plain.
        private static readonly Regex TokenPattern = new Regex(
            @"(?<comment>--[^\r\n]*|/\*.*?(\*/|$))|(?<string>N?'(?:[^']|'')*'?)|(?<name>\[[^\]]*\]?)|(?<word>\b(?:ORDER|GROUP)\s+BY\b|[A-Za-z_@#][A-Za-z0-9_@#$]*)",
            RegexOptions.Singleline | RegexOptions.IgnoreCase);

        private readonly SyntaxHighlightProperties plainProperties = new SyntaxHighlightProperties { ForeColor = Color.Black };
        private readonly SyntaxHighlightProperties keywordProperties = new SyntaxHighlightProperties { ForeColor = Color.Blue };
        private readonly SyntaxHighlightProperties stringProperties = new SyntaxHighlightProperties { ForeColor = Color.Red };
        private readonly SyntaxHighlightProperties commentProperties = new SyntaxHighlightProperties { ForeColor = Color.Green };

        private readonly Document document;
        private string tokenizedText;
        private List<SyntaxHighlightToken> tokens = new List<SyntaxHighlightToken>();

        public CustomSyntaxHighlightService(Document document)
        {
            this.document = document;
        }

        /// <summary>The tokens of the document's current text, in text order, covering all of it.</summary>
        public List<SyntaxHighlightToken> AllTokens
        {
            get
            {
                string text = document.Text ?? string.Empty;
                if (text != tokenizedText)
                {
                    tokens = Tokenize(text);
                    tokenizedText = text;
                }
                return tokens;
            }
        }

        public void Execute()
        {
            document.ApplySyntaxHighlight(AllTokens);
        }

        public void ForceExecute()
        {
            Execute();
        }

        private List<SyntaxHighlightToken> Tokenize(string text)
        {
            List<SyntaxHighlightToken> result = new List<SyntaxHighlightToken>();
            int plainStart = 0;
            foreach (Match match in TokenPattern.Matches(text))
            {
                SyntaxHighlightProperties properties;
                if (match.Groups["comment"].Success) properties = commentProperties;
                else if (match.Groups["string"].Success) properties = stringProperties;
                else if (match.Groups["word"].Success && (match.Value.IndexOfAny(new[] { ' ', '\t', '\r', '\n' }) > 0 || Keywords.Contains(match.Value))) properties = keywordProperties;
                else continue; // names and other words stay in the plain run

                if (match.Index > plainStart)
                {
                    result.Add(new SyntaxHighlightToken(plainStart, match.Index - plainStart, plainProperties));
                }
                result.Add(new SyntaxHighlightToken(match.Index, match.Length, properties));
                plainStart = match.Index + match.Length;
            }
            if (text.Length > plainStart)
            {
                result.Add(new SyntaxHighlightToken(plainStart, text.Length - plainStart, plainProperties));
            }
            return result;
        }
    }
}
