/*
 * Turns a small markdown dialect into HTML strings for an in-app guide viewer. Body walks the text
 * one line at a time, tracking whether a list, code fence or table is open, and sends each line's
 * text through Inline, which escapes it and then applies regex passes; Row builds table rows.
 * Document wraps a body in a full page with the stylesheet from Css(dark), while Css(dark, scope)
 * rewrites that stylesheet so it applies only under one element, which Shell embeds next to a
 * viewer page whose script trades JSON messages with the host. Every member is static and no state
 * is kept between calls.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Markdown -> HTML for the in-app user guide. The guide is rendered from
    /// an HTML string rather than loaded from a file. This covers exactly the
    /// subset the pages use: headings, paragraphs, bullet lists, pipe tables,
    /// code blocks, inline code/bold/emphasis, images and links.
    /// </summary>
    public static class UserGuideHtml
    {
        /// <summary>
        /// Nests the body inside an article element so the article rule's width limit and padding
        /// apply; the stylesheet is inlined, so the page needs no other files.
        /// </summary>
        public static string Document(string title, string markdown, bool dark)
        {
            return "<!DOCTYPE html><html><head><meta charset='utf-8'><style>"
                + Css(dark) + "</style></head><body><article>" + Body(markdown) + "</article></body></html>";
        }

        /// <summary>
        /// The guide body only, without the surrounding document or styles.
        /// </summary>
        public static string Body(string markdown)
        {
            // With a null resolver, the generic link pass in Inline still matches
            // "[alt](capture:path)", so the output is a literal "!" followed by a link to
            // capture:path.
            return Body(markdown, null);
        }

        /// <summary>
        /// <paramref name="capture"/> resolves a ![alt](capture:path) image to a
        /// ready image tag. Without a resolver the syntax still renders as
        /// ordinary markdown.
        /// </summary>
        public static string Body(string markdown, Func<string, string, string> capture)
        {
            StringBuilder html = new StringBuilder();
            // Converting CRLF to LF lets one split on '\n' handle both line endings; a null
            // markdown becomes a single empty line, and Body then returns an empty string.
            string[] lines = (markdown ?? string.Empty).Replace("\r\n", "\n").Split('\n');
            // These flags let the loop close open elements when the block type changes. A table
            // start closes any list, and any non-pipe line closes the table first, so inList and
            // inTable are never both true.
            bool inList = false;
            bool inCode = false;
            bool inTable = false;
            bool tableHeaderDone = false;

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                // The fence test runs before every other test so that lines inside a code block
                // are never read as tables, headings or bullets; text after the backticks, such as
                // a language tag, is ignored.
                if (line.TrimStart().StartsWith("```", StringComparison.Ordinal))
                {
                    Close(html, ref inList, ref inTable, ref tableHeaderDone);
                    html.Append(inCode ? "</code></pre>" : "<pre><code>");
                    inCode = !inCode;
                    continue;
                }
                // Code lines are only escaped and get no inline passes, so asterisks and backticks
                // stay literal; the appended newline keeps the line breaks inside pre.
                if (inCode) { html.Append(Escape(line)).Append('\n'); continue; }

                if (line.TrimStart().StartsWith("|", StringComparison.Ordinal))
                {
                    // A separator row holds only whitespace, colons, hyphens and pipes between its
                    // outer pipes, e.g. "| --- | :-: |". It emits nothing and only switches later
                    // rows from th to td cells, so alignment colons have no effect; "| | |" also
                    // matches this pattern.
                    if (Regex.IsMatch(line, @"^\s*\|[\s:\-|]+\|\s*$")) { tableHeaderDone = true; continue; }
                    // Rows that come before the separator render as header cells. A table with no
                    // separator row therefore renders every row as th.
                    if (!inTable)
                    {
                        Close(html, ref inList, ref inTable, ref tableHeaderDone);
                        html.Append("<table>");
                        inTable = true;
                        tableHeaderDone = false;
                    }
                    html.Append(Row(line, !tableHeaderDone, capture));
                    continue;
                }
                // Any line that does not start with a pipe ends the table, including a blank line,
                // before the other line types are checked.
                if (inTable) { html.Append("</table>"); inTable = false; tableHeaderDone = false; }

                // A blank line closes a list but emits nothing. Paragraph text is never merged
                // across lines: each non-blank text line becomes its own p.
                if (line.Trim().Length == 0)
                {
                    if (inList) { html.Append("</ul>"); inList = false; }
                    continue;
                }

                // Needs one to four hashes at the very start, then whitespace. "##### x" and
                // "#Title" fail and fall through to a paragraph, and so does a heading with
                // leading spaces.
                Match heading = Regex.Match(line, @"^(#{1,4})\s+(.*)$");
                if (heading.Success)
                {
                    if (inList) { html.Append("</ul>"); inList = false; }
                    // The tag follows the hash count, e.g. "### Setup" gives h3 with "Setup" as
                    // its inline content.
                    string tag = "h" + heading.Groups[1].Value.Length.ToString();
                    html.Append('<').Append(tag).Append('>').Append(Inline(heading.Groups[2].Value, capture)).Append("</").Append(tag).Append('>');
                    continue;
                }

                // Accepts "-" or "*" after any indentation, but every bullet goes into the same
                // flat ul, so nesting is lost. "**bold** text" and "---" do not match, because the
                // marker must be followed by whitespace.
                Match bullet = Regex.Match(line, @"^\s*[-*]\s+(.*)$");
                if (bullet.Success)
                {
                    if (!inList) { html.Append("<ul>"); inList = true; }
                    html.Append("<li>").Append(Inline(bullet.Groups[1].Value, capture)).Append("</li>");
                    continue;
                }

                if (inList) { html.Append("</ul>"); inList = false; }
                html.Append("<p>").Append(Inline(line, capture)).Append("</p>");
            }

            // An unclosed fence is closed at the end so the returned fragment stays balanced, and
            // then any list or table is closed.
            if (inCode) html.Append("</code></pre>");
            Close(html, ref inList, ref inTable, ref tableHeaderDone);
            return html.ToString();
        }

        /// <summary>
        /// Called before a fence and at the end. The list is closed before the table, and both
        /// flags are reset through ref so the caller's state stays in step with the tags it wrote.
        /// </summary>
        private static void Close(StringBuilder html, ref bool inList, ref bool inTable, ref bool tableHeaderDone)
        {
            if (inList) { html.Append("</ul>"); inList = false; }
            if (inTable) { html.Append("</table>"); inTable = false; tableHeaderDone = false; }
        }

        private static string Row(string line, bool heading, Func<string, string, string> capture)
        {
            // Trim('|') removes every leading and trailing pipe, e.g. "| a | b |" becomes "a | b"
            // and gives cells "a" and "b". "|| x |" drops its empty first cell, and a pipe inside
            // inline code still splits the cell.
            string content = line.Trim().Trim('|');
            string cell = heading ? "th" : "td";
            StringBuilder row = new StringBuilder("<tr>");
            foreach (string part in content.Split('|'))
            {
                row.Append('<').Append(cell).Append('>').Append(Inline(part.Trim(), capture)).Append("</").Append(cell).Append('>');
            }
            return row.Append("</tr>").ToString();
        }

        private static string Inline(string text, Func<string, string, string> capture)
        {
            // Escaping comes first so that raw "<", ">" and "&" in the text become entities, while
            // the tags added by the passes below stay unescaped.
            string html = Escape(text ?? string.Empty);
            html = Regex.Replace(html, @"`([^`]+)`", "<code>$1</code>");
            html = Regex.Replace(html, @"\*\*([^*]+)\*\*", "<strong>$1</strong>");
            // Single asterisks count only when no word character or other asterisk sits next to
            // them, so "2*3*4" is left alone and the asterisks of a bold pair are not read again.
            html = Regex.Replace(html, @"(?<![\w*])\*([^*]+)\*(?![\w*])", "<em>$1</em>");
            // Images first: ![alt](capture:path) is the image syntax, so the
            // bare link pass below must never see it.
            if (capture != null)
                html = Regex.Replace(html, @"!\[([^\]]*)\]\(capture:([^)\s]+)\)", m => capture(m.Groups[2].Value, m.Groups[1].Value));
            // Cross-link: [[Page title]] -> guide: link. Done after escaping
            // and code/bold passes, before the generic [text](url) pass.
            html = Regex.Replace(html, @"\[\[([^\]|]+)\]\]", m =>
                "<a href='guide:" + Attribute(m.Groups[1].Value) + "'>" + m.Groups[1].Value + "</a>");
            // Runs last, so link text may already hold code, strong or em tags. The text cannot
            // contain "]" and the target cannot contain ")".
            html = Regex.Replace(html, @"\[([^\]]+)\]\(([^)]+)\)", m =>
                "<a href='" + Attribute(m.Groups[2].Value) + "'>" + m.Groups[1].Value + "</a>");
            return html;
        }

        private static string Escape(string text)
        {
            // "&" is replaced first; otherwise the "&lt;" and "&gt;" added afterwards would turn
            // into "&amp;lt;" and "&amp;gt;". Quotes are left as they are here.
            return (text ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        internal static string Attribute(string text)
        {
            // Also encodes both quote characters, so the value can sit inside the single-quoted
            // href attributes that Inline writes.
            return Escape(text).Replace("'", "&#39;").Replace("\"", "&quot;");
        }

        /// <summary>
        /// Every rule prefixed with <paramref name="scope"/> so it resolves only
        /// inside that element; a "body" selector becomes the scope itself.
        /// </summary>
        internal static string Css(bool dark, string scope)
        {
            // A null or empty scope returns the stylesheet unchanged.
            string css = Css(dark);
            if (string.IsNullOrEmpty(scope)) return css;
            StringBuilder scoped = new StringBuilder();
            // Splitting on "}" works because the stylesheet has no nested blocks: each chunk is
            // "selectors{declarations". For example, "th,td{...}" with scope "#doc .pagebody"
            // becomes "#doc .pagebody th,#doc .pagebody td{...}", and "a:hover" becomes "#doc
            // .pagebody a:hover".
            foreach (string rule in css.Split('}'))
            {
                if (rule.Trim().Length == 0) continue;
                int brace = rule.IndexOf('{');
                if (brace < 0) continue;
                string selectors = rule.Substring(0, brace);
                // The body keeps its opening brace; the closing brace that Split removed is added
                // back below.
                string body = rule.Substring(brace);
                string[] parts = selectors.Split(',');
                for (int j = 0; j < parts.Length; j++)
                {
                    string s = parts[j].Trim();
                    parts[j] = s == "body" ? scope : scope + " " + s;
                }
                scoped.Append(string.Join(",", parts)).Append(body).Append('}');
            }
            return scoped.ToString();
        }

        private static string Css(bool dark)
        {
            // Each colour has a dark and a light value chosen by the flag. The rule colour serves
            // as both the h2 divider and the border colour for code, pre and table cells.
            string fg = dark ? "#e6e9ee" : "#14213d";
            string muted = dark ? "#969ca8" : "#606876";
            string bg = dark ? "#202228" : "#ffffff";
            string rule = dark ? "#373a42" : "#d6dce5";
            string accent = dark ? "#5e8ce0" : "#3b5c9f";
            string codeBg = dark ? "#262930" : "#f6f8fa";
            return "body{margin:0;background:" + bg + ";color:" + fg + ";font-family:'Segoe UI',system-ui,sans-serif;font-size:14px;line-height:1.6}"
                 + "article{max-width:760px;margin:0 auto;padding:22px 26px 48px}"
                 + "h1{font-size:22px;font-weight:600;margin:0 0 4px}"
                 + "h2{font-size:17px;font-weight:600;margin:28px 0 6px;border-top:1px solid " + rule + ";padding-top:18px}"
                 + "h3{font-size:15px;font-weight:600;margin:20px 0 4px}"
                 + "h4{font-size:14px;font-weight:600;margin:16px 0 4px;color:" + muted + "}"
                 + "p{margin:8px 0}ul{margin:8px 0;padding-left:22px}li{margin:4px 0}"
                 + "a{color:" + accent + ";text-decoration:none}a:hover{text-decoration:underline}"
                 + "code{background:" + codeBg + ";border:1px solid " + rule + ";border-radius:3px;padding:1px 4px;font-family:Consolas,monospace;font-size:12.5px}"
                 + "pre{background:" + codeBg + ";border:1px solid " + rule + ";border-radius:5px;padding:10px 12px;overflow:auto}"
                 + "pre code{border:0;background:none;padding:0}"
                 + "table{border-collapse:collapse;margin:12px 0;width:100%}"
                 + "th,td{border:1px solid " + rule + ";padding:5px 9px;text-align:left;vertical-align:top}"
                 + "th{background:" + codeBg + ";font-weight:600}"
                 + "strong{font-weight:600}";
        }

        /// <summary>
        /// The guide viewer page - search, a page list, a reader pane and,
        /// optionally, a question box. The host drives search results and page
        /// display through window.__guide and receives the page's requests as
        /// posted WebView2 messages.
        /// </summary>
        public static string Shell(bool dark, bool canAsk)
        {
            // This palette is separate from the one in Css(dark), and some light values differ,
            // e.g. the rule colour, so changing one does not change the other.
            string bg = dark ? "#202228" : "#ffffff";
            string rail = dark ? "#1a1c21" : "#fafbfc";
            string fg = dark ? "#e6e9ee" : "#14213d";
            string muted = dark ? "#969ca8" : "#606876";
            string rule = dark ? "#373a42" : "#e2e7ef";
            string accent = dark ? "#5e8ce0" : "#3b5c9f";
            string field = dark ? "#262930" : "#f1f5fb";
            string rowHover = dark ? "#2d3444" : "#e3e8f3";
            string inputBg = dark ? "#2a2d35" : "#ffffff";

            // The script comes after all the markup, so its getElementById calls find the
            // elements. When canAsk is false there is no q or go element, which the script checks
            // for through go.
            return "<!DOCTYPE html><html><head><meta charset='utf-8'><style>"
                + "*{box-sizing:border-box}"
                + "html,body{height:100%;margin:0}"
                + "body{display:flex;background:" + bg + ";color:" + fg + ";font-family:'Segoe UI',system-ui,sans-serif;font-size:13px;-webkit-user-select:none;user-select:none}"
                + "#rail{width:302px;flex:none;display:flex;flex-direction:column;background:" + rail + ";border-right:1px solid " + rule + "}"
                + "#top{padding:12px 12px 10px}"
                + "#find{width:100%;padding:7px 10px;border:1px solid " + rule + ";border-radius:6px;background:" + inputBg + ";color:" + fg + ";font:inherit;outline:none}"
                + "#find:focus{border-color:" + accent + ";box-shadow:0 0 0 2px " + rowHover + "}"
                + "#count{display:block;margin:8px 2px 0;font-size:11px;color:" + muted + "}"
                + "#hits{flex:1;overflow:auto;padding:0 6px 10px}"
                + ".hit{padding:8px 10px;border-radius:6px;cursor:pointer}"
                + ".hit:hover{background:" + field + "}"
                + ".hit.on{background:" + rowHover + "}"
                + ".hit b{display:block;font-size:12.5px;font-weight:600;margin-bottom:2px;overflow:hidden;text-overflow:ellipsis;white-space:nowrap}"
                + ".hit i{display:block;font-style:normal;font-size:11px;color:" + muted + ";overflow:hidden;text-overflow:ellipsis;white-space:nowrap}"
                + "#none{padding:14px 12px;color:" + muted + ";font-size:12px}"
                + "#main{flex:1;display:flex;flex-direction:column;min-width:0}"
                + "#doc{flex:1;overflow:auto}"
                + "#ask{border-top:1px solid " + rule + ";padding:10px 14px;background:" + rail + "}"
                + "#askrow{display:flex;gap:8px}"
                + "#q{flex:1;padding:7px 10px;border:1px solid " + rule + ";border-radius:6px;background:" + inputBg + ";color:" + fg + ";font:inherit;outline:none}"
                + "#q:focus{border-color:" + accent + ";box-shadow:0 0 0 2px " + rowHover + "}"
                + "#go{padding:7px 16px;border:1px solid " + accent + ";border-radius:6px;background:" + accent + ";color:#fff;font:inherit;cursor:pointer}"
                + "#go:disabled{opacity:.55;cursor:default}"
                + "#hint{margin:7px 2px 0;font-size:11px;color:" + muted + "}"
                // Article CSS scoped under the wrapper the page puts around
                // each shown page.
                + Css(dark, "#doc .pagebody")
                + "</style></head><body>"
                + "<div id='rail'><div id='top'><input id='find' type='text' placeholder='Search the guide' autocomplete='off'>"
                + "<span id='count'></span></div><div id='hits'></div></div>"
                + "<div id='main'><div id='doc'></div>"
                + (canAsk ? "<div id='ask'><div id='askrow'><input id='q' type='text' placeholder='Ask about DataHub'><button id='go'>Ask</button></div>"
                + "<div id='hint'>Where something is, or how to do it. It answers from these pages only.</div></div>" : "")
                + "</div>"
                + "<script>" + Script() + "</script></body></html>";
        }

        /// <summary>
        /// Page-side logic. Messages posted to the host carry an action field: "open" with a key,
        /// "search" with text, "ask" with text, and a single "ready" when the script loads. The
        /// host calls window.__guide.results, show and asking.
        /// </summary>
        private static string Script()
        {
            // Search posts only 140 ms after the last keystroke. results expects items with title,
            // module, summary and key; it clears the selection and sets the count, e.g. 3 of 40
            // gives "3 pages found" and 40 of 40 gives "40 pages". show highlights the row whose
            // key matches. Every link click is cancelled, and only guide: links post an "open"
            // action. Ask sends only non-blank text, from the button or the Enter key.
            return "" +
"var hits=document.getElementById('hits'),count=document.getElementById('count'),find=document.getElementById('find'),doc=document.getElementById('doc')," +
"q=document.getElementById('q'),go=document.getElementById('go');" +
"var rows=[],at=-1,timer=null;" +
"function send(m){window.chrome.webview.postMessage(JSON.stringify(m));}" +
"function paint(){hits.innerHTML='';if(!rows.length){var n=document.createElement('div');n.id='none';n.textContent='Nothing in the guide matches that.';hits.appendChild(n);return;}" +
"rows.forEach(function(p,i){var d=document.createElement('div');d.className='hit'+(i===at?' on':'');var b=document.createElement('b');b.textContent=p.title;" +
"var s=document.createElement('i');s.textContent=p.module+(p.summary?'  \\u00b7  '+p.summary:'');d.appendChild(b);d.appendChild(s);" +
"d.onclick=function(){at=i;paint();send({action:'open',key:p.key});};hits.appendChild(d);});}" +
// Host -> page. A shown page is wrapped in the scoped .pagebody element.
"window.__guide={results:function(list,total){rows=list;at=-1;paint();count.textContent=list.length===total?total+' pages':list.length+(list.length===1?' page found':' pages found');}," +
"show:function(html,key){doc.innerHTML=\"<div class='pagebody'><article>\"+html+'</article></div>';doc.scrollTop=0;" +
"rows.forEach(function(p,i){if(p.key===key){at=i;}});paint();}," +
"asking:function(busy){if(!go)return;go.disabled=busy;go.textContent=busy?'Asking':'Ask';}};" +
"find.addEventListener('input',function(){clearTimeout(timer);timer=setTimeout(function(){send({action:'search',text:find.value});},140);});" +
// Inline links: guide: links open the page they name; every other link
// is kept from navigating.
"doc.addEventListener('click',function(e){var a=e.target.closest('a');if(!a)return;e.preventDefault();var h=a.getAttribute('href')||'';if(h.indexOf('guide:')===0){send({action:'open',key:h.slice(6)});}});" +
"if(go){go.onclick=function(){if(q.value.trim()){send({action:'ask',text:q.value});}};" +
"q.addEventListener('keydown',function(e){if(e.key==='Enter'&&q.value.trim()){send({action:'ask',text:q.value});}});}" +
"send({action:'ready'});";
        }

        /// <summary>The guide's front page.</summary>
        public static string Welcome(bool dark, int pageCount)
        {
            // The count uses N0 with the invariant culture, so 1234 always prints as "1,234",
            // whatever the user's locale.
            string markdown = "# User guide\n\n"
                                + "Every screen in DataHub, explained in plain English. "
                                + pageCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture)
                                + " pages, all of them inside the application - nothing here needs the internet.\n\n"
                                + "Search above, or pick a page from the list on the left. "
                                + "**Help on this screen** opens the page for whatever window you came from.";
            return Document("User guide", markdown, dark);
        }
    }
}
