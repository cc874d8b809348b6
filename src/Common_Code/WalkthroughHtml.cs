/*
 * Builds the html for the walkthrough viewer. Shell makes a two-pane page whose script talks to
 * the host through WebView2 messages, Welcome makes the opening page, and Empty and Filled make
 * the markup for each screen-capture slot. The script posts 'ready', then 'search', 'open',
 * 'capture' and 'uncapture' messages, and the host answers through window.__wt.results, show and
 * note. Slot links carry the slot name after a capture:, recapture: or uncapture: prefix, which
 * the script's click handler turns back into messages, so the prefixes here and in Script must
 * stay in step.
 */
using System;

namespace NORNEREN.Common_Code
{
    /// <summary>Turns a walkthrough page into one html document, inside which every screen capture can be replaced, added or removed while the page stays open.</summary>
    public static class WalkthroughHtml
    {
        /// <summary>A screen capture that has not been taken - how a slot shows until somebody takes one.</summary>
        public static string Empty(string slot, string caption)
        {
            // A blank or missing caption falls back to a generic label, so the slot never shows an
            // empty span.
            var label = String.IsNullOrWhiteSpace(caption) ? "A screen capture" : caption;
            // The caption goes through Text because it lands between tags, while the slot name
            // goes through UserGuideHtml.Attribute because it sits inside the single-quoted href;
            // the capture: prefix is what the click handler in Script matches.
            return "<div class='cap empty'><span>" + Text(label) + "</span>"
                 + "<a href='capture:" + UserGuideHtml.Attribute(slot) + "'>Add a screen capture</a></div>";
        }

        /// <summary>A captured screen, and the two ways of getting rid of it again - redoing it after changing the screen, or removing it altogether.</summary>
        public static string Filled(string slot, string caption, string dataUri)
        {
            var label = String.IsNullOrWhiteSpace(caption) ? "Screen capture" : caption;
            // Replace and Remove both carry the slot name; the script posts recapture: as the same
            // 'capture' action an empty slot sends, while uncapture: becomes its own action.
            return "<figure class='cap'><img src='" + UserGuideHtml.Attribute(dataUri) + "' alt='" + UserGuideHtml.Attribute(label) + "'>"
                 + "<figcaption><span>" + Text(label) + "</span>"
                 + "<a href='recapture:" + UserGuideHtml.Attribute(slot) + "'>Replace</a>"
                 + "<a href='uncapture:" + UserGuideHtml.Attribute(slot) + "'>Remove</a></figcaption></figure>";
        }

        private static string Text(string value)
        {
            // Escapes only &, < and >, which is enough for element text but not for quoted
            // attribute values. A null value becomes an empty string, and & is replaced first so
            // the entities added afterwards are not escaped twice.
            return (value ?? String.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>Two panes, the same shape the user guide uses - the list of walkthroughs where its contents are, the one you are reading opposite.</summary>
        public static string Shell(bool dark)
        {
            // Each colour is chosen once from a dark or a light palette and spliced into the
            // stylesheet below, so new rules should reuse one of these.
            var background = dark ? "#202228" : "#ffffff";
            var rail = dark ? "#1a1c21" : "#fafbfc";
            var ink = dark ? "#e6e9ee" : "#14213d";
            var muted = dark ? "#969ca8" : "#606876";
            var line = dark ? "#373a42" : "#e2e7ef";
            var link = dark ? "#5e8ce0" : "#3b5c9f";
            var selected = dark ? "#262930" : "#f1f5fb";
            var chosen = dark ? "#2d3444" : "#e3e8f3";
            var field = dark ? "#2a2d35" : "#ffffff";

            // The ids in the body (rail, find, count, hits, main, doc, say) are the ones the
            // script looks up by getElementById, so renaming one means renaming it in Script too.
            // The page styles are scoped to '#doc .pagebody', the wrapper the script's show
            // function puts around each page.
            return "<!DOCTYPE html><html><head><meta charset='utf-8'><style>"
                + "*{box-sizing:border-box}html,body{height:100%;margin:0}body{display:flex;background:" + background + ";color:" + ink + ";font-family:'Segoe UI',system-ui,sans-serif;font-size:13px;-webkit-user-select:none;user-select:none}"
                + "#rail{width:302px;flex:none;display:flex;flex-direction:column;background:" + rail + ";border-right:1px solid " + line + "}"
                + "#top{padding:12px 12px 10px}"
                + "#find{width:100%;padding:7px 10px;border:1px solid " + line + ";border-radius:6px;background:" + field + ";color:" + ink + ";font:inherit;outline:none}"
                + "#find:focus{border-color:" + link + ";box-shadow:0 0 0 2px " + chosen + "}"
                + "#count{display:block;margin:8px 2px 0;font-size:11px;color:" + muted + "}"
                + "#hits{flex:1;overflow:auto;padding:0 6px 10px}"
                + ".hit{padding:8px 10px;border-radius:6px;cursor:pointer}.hit:hover{background:" + selected + "}.hit.on{background:" + chosen + "}"
                + ".hit b{display:block;font-size:12.5px;font-weight:600;margin-bottom:2px;overflow:hidden;text-overflow:ellipsis;white-space:nowrap}"
                + ".hit i{display:block;font-style:normal;font-size:11px;color:" + muted + ";overflow:hidden;text-overflow:ellipsis;white-space:nowrap}"
                + "#none{padding:14px 12px;color:" + muted + ";font-size:12px}"
                + "#main{flex:1;display:flex;flex-direction:column;min-width:0}"
                + "#doc{flex:1;overflow:auto}"
                + "#say{display:none;border-top:1px solid " + line + ";padding:9px 14px;background:" + rail + ";font-size:12px;color:" + muted + "}"
                + "#doc .cap{margin:14px 0;border:1px solid " + line + ";border-radius:8px;overflow:hidden;background:" + rail + "}"
                + "#doc .cap img{display:block;width:100%;height:auto}"
                + "#doc .cap figcaption{display:flex;gap:12px;align-items:center;padding:7px 11px;font-size:11.5px;color:" + muted + "}"
                + "#doc .cap figcaption span{flex:1;min-width:0;overflow:hidden;text-overflow:ellipsis;white-space:nowrap}"
                + "#doc .cap.empty{display:flex;gap:12px;align-items:center;padding:13px 14px;border-style:dashed}"
                + "#doc .cap.empty span{flex:1;min-width:0;color:" + muted + ";font-size:12px;overflow:hidden;text-overflow:ellipsis;white-space:nowrap}"
                + "#doc .cap a{flex:none;color:" + link + ";cursor:pointer;text-decoration:none;font-size:11.5px}"
                + "#doc .cap a:hover{text-decoration:underline}"
                + UserGuideHtml.Css(dark, "#doc .pagebody") + "</style></head><body>"
                + "<div id='rail'><div id='top'><input id='find' type='text' placeholder='Search the walkthroughs' autocomplete='off'>"
                + "<span id='count'></span></div><div id='hits'></div></div>"
                + "<div id='main'><div id='doc'></div><div id='say'></div></div>"
                + "<script>" + Script() + "</script></body></html>";
        }

        private static string Script()
        {
            // Keeps the rows and the index 'at' of the highlighted one, -1 meaning none. results
            // replaces the rows and clears the highlight; show replaces the page, scrolls to the
            // top and highlights the row with the matching key, if any. Each keystroke restarts a
            // 140 ms timer, so only the text left after a pause is sent as a search. 'ready' is
            // posted last, after window.__wt exists. The count reads '12 walkthroughs' when all 12
            // are listed, otherwise '3 walkthroughs found'.
            return
                @"var hits=document.getElementById('hits'),count=document.getElementById('count'),find=document.getElementById('find'),
doc=document.getElementById('doc'),say=document.getElementById('say');
var rows=[],at=-1,timer=null;
function send(m){window.chrome.webview.postMessage(JSON.stringify(m));}
function paint(){
hits.innerHTML='';
if(!rows.length){var n=document.createElement('div');n.id='none';n.textContent='No walkthrough matches that.';hits.appendChild(n);return;}
rows.forEach(function(p,i){
var d=document.createElement('div');d.className='hit'+(i===at?' on':'');
var b=document.createElement('b');b.textContent=p.title;var s=document.createElement('i');s.textContent=p.summary||'';
d.appendChild(b);d.appendChild(s);
d.onclick=function(){at=i;paint();send({action:'open',key:p.key});};
hits.appendChild(d);
});
}
window.__wt={
results:function(list,total){rows=list;at=-1;paint();count.textContent=list.length===total?(total+' walkthroughs'):(list.length+(list.length===1?' walkthrough found':' walkthroughs found'));},
show:function(html,key){doc.innerHTML=""<div class='pagebody'><article>""+html+""</article></div>"";doc.scrollTop=0;rows.forEach(function(p,i){if(p.key===key){at=i;}});paint();},
note:function(message){say.textContent=message||'';say.style.display=message?'block':'none';}
};
find.addEventListener('input',function(){clearTimeout(timer);timer=setTimeout(function(){send({action:'search',text:find.value});},140);});
doc.addEventListener('click',function(e){
var a=e.target.closest('a');if(!a)return;e.preventDefault();
var h=a.getAttribute('href')||'';
if(h.indexOf('guide:')===0){send({action:'open',key:h.slice(6)});}
else if(h.indexOf('capture:')===0){send({action:'capture',key:h.slice(8)});}
else if(h.indexOf('recapture:')===0){send({action:'capture',key:h.slice(10)});}
else if(h.indexOf('uncapture:')===0){send({action:'uncapture',key:h.slice(10)});}
});
send({action:'ready'});";
        }

        public static string Welcome(bool dark, int count)
        {
            // The count uses N0 under the invariant culture, so 1234 shows as '1,234' whatever the
            // machine's regional settings.
            var body = "# Walkthroughs and tutorials\n\n"
                     + "Everything added to DataHub, and everything fixed in it, since "
                     + "3 August 2026 - grouped by the part of the application it affects and written as "
                     + "something to follow rather than something to look up.\n\n"
                     + count.ToString("N0", System.Globalization.CultureInfo.InvariantCulture) + " walkthroughs. Pick one from the list on the left, or search above.\n\n"
                     + "Every walkthrough has places where a screen capture belongs. Where one has not been added "
                     + "yet you will see **Add a screen capture** - it photographs the DataHub window, so arrange "
                     + "what you want to show before you press it.\n\n"
                     + "For what a particular screen is for, rather than what changed about it, the **User guide** "
                     + "is on F1 anywhere in DataHub.";

            // The same dark flag goes to UserGuideHtml.Document as a caller would pass to Shell.
            return UserGuideHtml.Document("Walkthroughs and tutorials", body, dark);
        }
    }
}
