/*
 * Builds a self-contained HTML page for a live dashboard, and the short script strings a WebView2
 * host runs to update that page once it is loaded. Render takes the template, puts a theme object
 * and the first model into it as JSON, and the page's script draws tiles, a work list, a form and
 * a stacked bar chart from them. After that, BuildDataScript, BuildThemeScript and
 * BuildLoadingScript make calls to window hooks that the page installs, so the model, the colours
 * and the loading state change in place. Every JSON value goes through one Serialize method and
 * its settings. The page answers through chrome.webview.postMessage: the plain word 'ready', then
 * JSON objects with an action of range, tile, back, form, file or file-remove.
 */
using System;
using System.Drawing;
using System.Globalization;
using NORNEREN.Components;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace NORNEREN.Common_Code.LiveDashboards
{
    /// <summary>
    /// The page half of a live dashboard: HTML + inline SVG.
    ///
    /// Self-contained on purpose. No CDN and no script library - this has to come up on a shop
    /// floor PC with no route off the LAN. The model, the colours and the loading state arrive as
    /// scripts the host runs rather than being baked into the markup, so the same screen re-skins
    /// with no re-render.
    /// </summary>
    public static class DashboardHtmlRenderer
    {
        /// <summary>Categorical series colours for the light and the dark surface.</summary>
        private static readonly string[] SeriesLight = { "#2a78d6", "#eb6834" };
        /// <summary>
        /// Each series takes its colour by index modulo this array's length, in the chart fills,
        /// the legend swatches and the tooltip key. With two entries a third series reuses the
        /// first colour: index 2 gives 2 % 2 = 0. Under forced colours the chart bars switch to
        /// hatched patterns, but the legend and the tooltip still read these entries.
        /// </summary>
        private static readonly string[] SeriesDark  = { "#3987e5", "#d95926" };

        /// <summary>
        /// The page's script runs once as soon as it loads. It calls applyTheme with the inlined
        /// THEME, which sets the CSS variables and calls render. render returns early until both
        /// DATA and THEME are present, so inlining both lets the first paint happen with no round
        /// trip. The script then posts 'ready'. Every control that asks the host for something
        /// first adds the loading class and then posts a JSON message. post does nothing when
        /// chrome.webview is absent, as in an ordinary browser. The window.__dh hooks at the end
        /// are how the host gets back in.
        /// </summary>
        private const string Template = @"<!DOCTYPE html>
<html>
<head>
<meta charset='utf-8'>
<meta name='viewport' content='width=device-width, initial-scale=1'>
<style>
  * { box-sizing: border-box; }
  html, body { margin: 0; padding: 0; height: 100%; }
  body {
    background: var(--surface);
    color: var(--text-primary);
    font-family: 'Segoe UI', system-ui, -apple-system, sans-serif;
    font-size: 13px;
    -webkit-user-select: none;
    user-select: none;
    overflow-y: auto;
  }
  .wrap { padding: 18px 22px 28px; max-width: 1400px; margin: 0 auto; }

  header { display: flex; align-items: baseline; gap: 14px; flex-wrap: wrap; }
  h1 { font-size: 19px; font-weight: 600; margin: 0; color: var(--text-primary); }
  .sub { font-size: 13px; color: var(--text-secondary); }
  .stamp { margin-left: auto; font-size: 12px; color: var(--muted); }

  /* The corner tile: notifications, set apart from the row of work queues.

     Amber rather than a status colour doing duty as one - these are news, not a fault, and the
     row below already uses red and orange to mean something is wrong. The text stays the normal
     ink colour because amber on amber would not carry; the colour is in the rule and the count. */
  /* Its own row above the title rather than tucked at the end of the header line, where it was
     competing with the page name for the corner of the eye and losing. */
  #cornerHost:not(:empty) { margin-bottom: 14px; }
  .corner { display: inline-flex; align-items: center; gap: 10px; padding: 7px 12px 7px 10px;
            border: 1px solid var(--notice-edge); border-left: 3px solid var(--notice);
            border-radius: 8px; background: var(--notice-wash); font: inherit; text-align: left;
            color: inherit; }
  /* Nothing unread: same shape and the same door, without the colour that means look at this. */
  .corner.settled { border-color: var(--border); border-left-color: var(--muted); background: transparent; }
  .corner.settled .count { color: var(--text-secondary); font-weight: 500; }
  .corner.settled.clickable:hover { border-color: var(--accent); }
  .corner .count { font-size: 21px; font-weight: 600; color: var(--text-primary); line-height: 1; }
  .corner .words { display: flex; flex-direction: column; gap: 2px; }
  .corner .who { font-size: 12px; color: var(--text-secondary); }
  .corner .hint { font-size: 11px; color: var(--muted); }
  .corner.clickable { cursor: pointer; transition: transform .12s ease, box-shadow .12s ease, border-color .12s ease; }
  .corner.clickable:hover { transform: scale(1.03); box-shadow: 0 2px 10px rgba(0,0,0,.10); border-color: var(--notice); }
  .corner.clickable:focus-visible { outline: 2px solid var(--accent); outline-offset: 2px; }
  @media (prefers-reduced-motion: reduce) {
    .corner.clickable { transition: none; }
    .corner.clickable:hover { transform: none; }
  }

  /* One row, above everything it scopes. */
  .searchrow { margin: 14px 0 2px; }
  .searchline { display: flex; align-items: center; gap: 10px; }
  .searchcount { font-size: 12px; color: var(--muted); white-space: nowrap; font-variant-numeric: tabular-nums; }
  .searchhint { margin: 5px 2px 0; font-size: 11.5px; color: var(--muted); }
  .searchbox {
    flex: 1 1 auto; min-width: 0; box-sizing: border-box; padding: 9px 12px;
    border: 1px solid var(--line); border-radius: 7px;
    background: var(--card); color: var(--text); font-size: 13px; font-family: inherit;
  }
  .searchbox:focus-visible { outline: 2px solid var(--accent); outline-offset: 1px; }
  .searchnone { margin: 10px 2px; color: var(--muted); font-size: 13px; font-style: italic; }
  .viewswitch { margin-left: auto; }

  .filters { display: flex; gap: 6px; margin: 16px 0 4px; }
  .filters button {
    font: inherit; font-size: 12px; padding: 5px 12px; cursor: pointer;
    background: transparent; color: var(--text-secondary);
    border: 1px solid var(--border); border-radius: 6px;
  }
  .filters button:hover { background: var(--menu-highlight); }
  .filters button[aria-pressed='true'] {
    background: var(--menu-highlight); color: var(--text-primary);
    border-color: var(--accent); font-weight: 600;
  }
  .filters button:focus-visible, .table-toggle:focus-visible { outline: 2px solid var(--accent); outline-offset: 2px; }

  .tiles { display: grid; grid-template-columns: repeat(auto-fit, minmax(178px, 1fr)); gap: 12px; margin: 16px 0 20px; }

  /*  A banded page drops the grid on the outer element - each band brings its own - so the two
      layouts do not fight over the same columns. An unbanded page never gets .bandhead and keeps
      the grid above exactly as it was. */
  .tiles:has(.bandhead) { display: block; }
  .bandhead { display: flex; align-items: baseline; gap: 9px; margin: 18px 0 9px; }
  .bandhead:first-child { margin-top: 2px; }
  .bandhead h3 { font-size: 12px; letter-spacing: .08em; text-transform: uppercase;
                 margin: 0; color: var(--text-secondary); font-weight: 600; }
  .bandhead span { font-size: 11.5px; color: var(--muted); }
  .bandhead .line { flex: 1; height: 1px; background: var(--border); }

  .band  { display: grid; grid-template-columns: repeat(auto-fit, minmax(186px, 1fr)); gap: 11px; }
  .watch { display: grid; grid-template-columns: repeat(auto-fit, minmax(200px, 1fr)); gap: 11px; }

  /*  Quieter than a tile you are meant to act on: smaller figure, no fill, lighter rule. It is
      still a tile - it still counts something - but it is not your queue. */
  .tile.quiet { background: transparent; }
  .tile.quiet .value { font-size: 19px; }
  .tile.quiet .rule { opacity: .55; }

  .goto { display: flex; gap: 9px; flex-wrap: wrap; }
  .lnk { display: inline-flex; align-items: center; gap: 8px; border: 1px solid var(--border);
         background: transparent; color: var(--text-primary); border-radius: 999px;
         padding: 7px 15px; font: inherit; font-size: 13px; cursor: pointer; }
  .lnk:hover { border-color: var(--accent); color: var(--accent); }
  .lnk:focus-visible { outline: 2px solid var(--accent); outline-offset: 2px; }
  .lnk .d { width: 6px; height: 6px; border-radius: 50%; background: var(--accent); flex: none; }
  .tile { border: 1px solid var(--border); border-radius: 8px; padding: 12px 14px; position: relative; overflow: hidden; }
  .tile .rule { position: absolute; left: 0; top: 0; bottom: 0; width: 3px; background: var(--muted); }
  .tile .label { font-size: 12px; color: var(--text-secondary); display: flex; align-items: center; gap: 6px; }
  .tile .glyph { font-size: 11px; line-height: 1; }
  /* Proportional figures - tabular-nums would make a value like 121 look loose at this size. */
  .tile .value { font-size: 27px; font-weight: 600; margin-top: 4px; color: var(--text-primary); }
  .tile .caption { font-size: 11px; color: var(--muted); margin-top: 2px; }
  /* Words rather than a figure - a fault's title. Readable weight, not a headline. */
  .tile .text { font-size: 13px; line-height: 1.35; color: var(--text-primary); margin-top: 5px; }

  /* A tile that is a button. Reset first: it is a real <button> so it can be tabbed to and
     pressed with a keyboard, which a div dressed up with a click handler cannot. */
  button.tile { font: inherit; text-align: left; background: transparent; color: inherit; width: 100%; }
  .tile.clickable { cursor: pointer; transition: transform .12s ease, box-shadow .12s ease, border-color .12s ease; }
  .tile.clickable:hover { transform: scale(1.03); border-color: var(--accent); box-shadow: 0 2px 10px rgba(0,0,0,.10); }
  .tile.clickable:focus-visible { outline: 2px solid var(--accent); outline-offset: 2px; }
  .tile .more { font-size: 11px; color: var(--accent); margin-top: 6px; }

  /* A picture on an issue. Capped rather than full width: these are screenshots of a whole screen
     and at full width on a maximised dashboard they dwarf the words they are evidence for. */
  .tile .shot { margin: 10px 0 0; }
  .tile .shot img, .tile .shot video {
    display: block; max-width: 100%; width: auto; max-height: 420px;
    border: 1px solid var(--border); border-radius: 6px; background: var(--surface);
  }
  .tile .shot figcaption { font-size: 11px; color: var(--muted); margin-top: 4px; }
  /* Growing on hover is decoration. Somebody who has asked for less movement keeps the border
     and the shadow, which are what actually say the tile leads somewhere. */
  @media (prefers-reduced-motion: reduce) {
    .tile.clickable { transition: none; }
    .tile.clickable:hover { transform: none; }
  }

  /* Drill-down pages list things, and a thing is a sentence - 178px columns would break every
     title across four lines. */
  .tiles.wide { grid-template-columns: repeat(auto-fit, minmax(300px, 1fr)); }

  /* One issue in full. Capped rather than full bleed - a description set across a maximised
     dashboard would run to 200 characters a line, which is a wall of text and not a document. */
  .tiles.single { grid-template-columns: minmax(0, 760px); }

  /* Only here, and only because only here does Text arrive with line breaks that mean something:
     the paragraphs somebody typed into the issue. Everywhere else it is one sentence on a tile. */
  .tiles.single .tile .text { white-space: pre-wrap; margin-top: 8px; }
  .back { display: inline-flex; align-items: center; gap: 6px; margin: 2px 0 4px; padding: 7px 12px;
          font: 600 11px/1 'Segoe UI', system-ui, sans-serif; letter-spacing: .06em; text-transform: uppercase;
          color: var(--text-secondary); background: transparent; border: 1px solid var(--border);
          border-radius: 6px; cursor: pointer; }
  .back:hover { color: var(--text-primary); border-color: var(--accent); }
  .back:focus-visible { outline: 2px solid var(--accent); outline-offset: 2px; }

  /* Two views of one list. An underline on the current one rather than a filled pill: these sit
     directly under a heading and a filled tab at that size reads as a second heading. */
  .pagetabs { display: flex; align-items: flex-end; gap: 4px; margin: 10px 0 2px;
              border-bottom: 1px solid var(--border); flex-wrap: wrap; }
  .pagetabs:empty { display: none; }
  .pagetabs button {
    font: 600 12px/1 'Segoe UI', system-ui, sans-serif; padding: 9px 14px;
    color: var(--text-secondary); background: transparent; border: 0;
    border-bottom: 2px solid transparent; margin-bottom: -1px; cursor: pointer;
  }
  .pagetabs button:hover { color: var(--text-primary); }
  .pagetabs button[aria-selected='true'] {
    color: var(--text-primary); border-bottom-color: var(--accent); cursor: default;
  }
  .pagetabs button:focus-visible { outline: 2px solid var(--accent); outline-offset: -2px; }
  .pagetabs .count { color: var(--muted); font-weight: 400; margin-left: 6px; }
  .pagetabs button[aria-selected='true'] .count { color: var(--text-secondary); }

  /* The row Back sits in, so a page action stands beside it rather than under it. */
  .backrow { display: flex; align-items: center; gap: 10px; flex-wrap: wrap; }

  /* Filled, where Back is outlined. Only one of the two is the thing somebody came to do. */
  .pageaction { display: inline-flex; align-items: center; gap: 6px; margin: 2px 0 4px; padding: 8px 14px;
          font: 600 11px/1 'Segoe UI', system-ui, sans-serif; letter-spacing: .06em; text-transform: uppercase;
          color: var(--surface); background: var(--accent); border: 1px solid var(--accent);
          border-radius: 6px; cursor: pointer; }
  .pageaction:hover { filter: brightness(1.08); }
  .pageaction:focus-visible { outline: 2px solid var(--accent); outline-offset: 2px; }
  .tiles-empty { font-size: 13px; color: var(--muted); padding: 10px 0 4px; }

  .card { border: 1px solid var(--border); border-radius: 8px; padding: 16px 18px 12px; }
  .card h2 { font-size: 14px; font-weight: 600; margin: 0 0 2px; color: var(--text-primary); }
  .card .hint { font-size: 12px; color: var(--muted); margin-bottom: 12px; }

  .legend { display: flex; gap: 16px; margin-bottom: 10px; flex-wrap: wrap; }
  .legend span { display: flex; align-items: center; gap: 7px; font-size: 12px; color: var(--text-secondary); }
  .legend i { width: 11px; height: 11px; border-radius: 2px; display: inline-block; }

  svg { display: block; width: 100%; }
  .empty { padding: 34px 0; text-align: center; color: var(--muted); font-size: 13px; }

  .table-toggle {
    font: inherit; font-size: 12px; margin-top: 10px; padding: 4px 0; cursor: pointer;
    background: none; border: 0; color: var(--accent); text-decoration: underline;
  }
  table { border-collapse: collapse; width: 100%; margin-top: 10px; font-size: 12px; }
  caption { text-align: left; color: var(--muted); padding-bottom: 6px; font-size: 12px; }
  th, td { text-align: right; padding: 5px 10px; border-bottom: 1px solid var(--grid); color: var(--text-secondary); }
  th:first-child, td:first-child { text-align: left; color: var(--text-primary); }
  thead th { color: var(--text-primary); font-weight: 600; }
  tbody td { font-variant-numeric: tabular-nums; }

  #tip {
    position: fixed; pointer-events: none; opacity: 0; transition: opacity .08s;
    background: var(--surface); border: 1px solid var(--border); border-radius: 6px;
    padding: 7px 10px; font-size: 12px; box-shadow: 0 3px 12px rgba(0,0,0,.18); z-index: 9;
    max-width: 260px;
  }
  #tip .v { font-size: 15px; font-weight: 600; color: var(--text-primary); }
  #tip .n { color: var(--text-secondary); display: flex; align-items: center; gap: 6px; margin-top: 2px; }
  #tip .n i { width: 12px; height: 2px; border-radius: 1px; display: inline-block; }
  #tip .c { color: var(--muted); margin-top: 3px; }

  .loading .tiles, .loading .card { opacity: .35; }

  /*  The DataHub cog while figures are being fetched.

      The same mark as the shell's landing page and the app splash - eleven chevrons on one ring -
      drawn here as inline SVG rather than the three.js build those use. This panel has to come up
      on a shop floor PC with no route off the LAN, and a mark that needs a CDN is a mark that is
      sometimes a blank square. The geometry is the landing page's: eleven teeth, the same chevron
      profile, the same accent blue. */
  #loader { position: fixed; inset: 0; display: none; place-items: center; z-index: 40;
            background: var(--surface); pointer-events: none; }
  .loading #loader { display: grid; }
  #loader .inner { display: grid; place-items: center; }

  /*  Tipped away from the viewer the way the landing page tips it - TILT 46, VIEWROT 62 - so the
      ring reads as a ring rather than a flat circle of arrows. It is also what makes the spin
      visible: eleven identical teeth turning face-on look motionless, because the shape is the
      same at every angle. Seen on the slant they are not. */
  #loader .stage { perspective: 260px; width: 96px; height: 96px; display: grid; place-items: center; }
  #loader .tilt { transform: rotateX(46deg) rotateZ(62deg); transform-style: preserve-3d; }
  #loader .cog { display: block; width: 96px; height: 96px;
                 animation: dhspin 11.2s linear infinite; transform-origin: 50% 50%; }
  #loader .word { margin-top: 16px; font-size: 12.5px; letter-spacing: .08em;
                  color: var(--text-secondary); text-align: center; }
  @keyframes dhspin { to { transform: rotate(360deg); } }
  @media (prefers-reduced-motion: reduce) { #loader .cog { animation: none; } }

  /* ---- a list of work ----------------------------------------------------- */

  /* Flush rows, hairline separators, no radius and no shadow: a queue is read down the page, and
     boxing each row would say every task is its own object to consider. The status rail carries
     the only colour, because late is the one thing being scanned for. */
  #listingHost:not(:empty) { margin: 2px 0 26px; }
  .listing .sorts { display: flex; align-items: baseline; gap: 8px; margin: 0 0 10px; }
  .listing .sorts .by { font-size: 11px; color: var(--muted); }
  .listing .sorts .sort { font: inherit; font-size: 11px; padding: 2px 9px; border-radius: 999px;
                          border: 1px solid var(--border); background: transparent;
                          color: var(--text-secondary); cursor: pointer; }
  .listing .sorts .sort:hover { border-color: var(--accent); color: var(--text-primary); }
  .listing .sorts .sort.on { background: var(--menu-highlight); border-color: var(--border);
                             color: var(--text-primary); font-weight: 600; cursor: default; }
  .listing .group + .group { margin-top: 20px; }
  .listing h3 {
    display: flex; align-items: baseline; gap: 8px; margin: 0 0 5px;
    font-size: 11px; font-weight: 600; letter-spacing: .06em; text-transform: uppercase;
    color: var(--text-secondary);
  }
  .listing h3 .glyph { font-size: 11px; line-height: 1; }
  .listing h3 .count { font-weight: 500; letter-spacing: 0; color: var(--muted); }
  .listing h3 .note {
    margin-left: auto; font-weight: 400; letter-spacing: 0; text-transform: none; color: var(--muted);
  }
  .listing .rows { border-top: 1px solid var(--border); }
  .listing .row {
    display: flex; align-items: flex-start; gap: 14px; width: 100%;
    padding: 9px 12px 9px 11px;
    border: 0; border-bottom: 1px solid var(--border); border-left: 3px solid var(--muted);
    background: transparent; color: inherit; font: inherit; text-align: left;
  }
  .listing .row.go { cursor: pointer; }
  .listing .row.go:hover { background: var(--menu-highlight); }
  .listing .row.go:focus-visible { outline: 2px solid var(--accent); outline-offset: -2px; }
  .listing .main { flex: 1 1 auto; min-width: 0; }
  .listing .line { display: flex; align-items: baseline; gap: 8px; flex-wrap: wrap; }
  .listing .lead { font-size: 10px; font-weight: 700; letter-spacing: .07em; text-transform: uppercase; }
  .listing .title { font-size: 13px; line-height: 1.35; color: var(--text-primary); }
  .listing .meta { display: flex; flex-wrap: wrap; gap: 5px; margin-top: 5px; }
  /* Chips rather than a row of columns: a task has the facts it has - a company, a date, a note -
     and a column set would print a blank for every one it has not got. */
  .listing .meta span {
    font-size: 11px; color: var(--muted);
    border: 1px solid var(--border); border-radius: 999px; padding: 1px 8px;
  }
  .listing .when {
    flex: 0 0 auto; padding-top: 1px; font-size: 11px; font-weight: 600;
    text-align: right; white-space: nowrap;
  }

  /* Narrow: the date drops under the line it belongs to rather than squeezing the task out. */
  @media (max-width: 620px) {
    .listing .row { flex-wrap: wrap; gap: 4px; }
    .listing .when { text-align: left; }
  }

  /* ---- a form on the page ------------------------------------------------ */

  #formHost { margin: 4px 0 24px; }
  .form { border: 1px solid var(--border); border-radius: 8px; padding: 18px 20px 20px; max-width: 760px; }
  .form h2 { margin: 0; font-size: 15px; font-weight: 600; color: var(--text-primary); }
  .form .intro { font-size: 12px; color: var(--text-secondary); margin: 6px 0 0; line-height: 1.45; }

  /* Said once, at the top, rather than a marker beside every label - on these forms nearly every
     field is required, and a column of asterisks reads as decoration rather than as a rule. */
  .form .rule-note { font-size: 11px; color: var(--muted); margin: 4px 0 0; }

  .form .fields { display: flex; flex-direction: column; gap: 14px; margin-top: 16px; }
  .form .fields .group { margin-top: 6px; padding-top: 14px; border-top: 1px solid var(--border); }
  .form .fields .group:first-child { margin-top: 0; padding-top: 0; border-top: 0; }
  .form .fields .group h4 { margin: 0; font-size: 13px; font-weight: 700; color: var(--text-primary); }
  .form .fields .group p { margin: 3px 0 0; font-size: 11px; color: var(--muted); line-height: 1.45; }
  .field label { display: block; font-size: 12px; font-weight: 600; color: var(--text-primary); }
  .field .hint { display: block; font-size: 11px; color: var(--muted); margin-top: 2px; }

  .field input[type=text], .field textarea, .field select {
    width: 100%; box-sizing: border-box; margin-top: 6px; padding: 7px 9px;
    font: inherit; font-size: 13px; color: var(--text-primary);
    background: var(--surface); border: 1px solid var(--border); border-radius: 6px;
  }
  .field textarea { min-height: 84px; resize: vertical; line-height: 1.4; }
  .field input:focus-visible, .field textarea:focus-visible, .field select:focus-visible {
    outline: 2px solid var(--accent); outline-offset: 1px; border-color: var(--accent);
  }

  .field.check { display: flex; align-items: flex-start; gap: 8px; flex-wrap: wrap; }
  .field.check input { margin-top: 2px; }
  .field.check label { font-weight: 400; }

  /*  The picture a tick is about, under the sentence agreeing to send it.
      Full width of the row so it starts under the tick rather than beside it, and capped in height
      so a tall screen does not push the send button off the bottom of the form. */
  .field.check .preview {
    flex-basis: 100%;
    display: block;
    margin: 9px 0 2px;
    max-width: 100%;
    max-height: 260px;
    width: auto;
    height: auto;
    object-fit: contain;
    border: 1px solid var(--line);
    border-radius: 4px;
  }

  /* An unanswered field is marked on the field, where the person can see what to change - never
     only in a message at the top, which scrolls away from the box it is about. */
  .field.bad input[type=text], .field.bad textarea, .field.bad select { border-color: var(--critical); }
  .field .problem { display: block; font-size: 11px; color: var(--critical); margin-top: 4px; }

  /* What a typed name matches. Sits under the box rather than floating over the form: the fields
     below it are not in the way, and a panel that overlays them hides what you are filling in. */
  .field .matches { margin-top: 4px; border: 1px solid var(--border); border-radius: 6px;
                    overflow: hidden; max-height: 232px; overflow-y: auto; }
  .field .matches .match { display: block; width: 100%; padding: 6px 10px; border: 0;
                           background: transparent; color: var(--text-primary); font: inherit;
                           font-size: 12px; text-align: left; cursor: pointer; }
  .field .matches .match + .match { border-top: 1px solid var(--border); }
  .field .matches .match:hover, .field .matches .match.on { background: var(--menu-highlight); }
  .field .matches .more { padding: 5px 10px; font-size: 11px; color: var(--muted);
                          border-top: 1px solid var(--border); }

  .form .problem-top {
    font-size: 12px; color: var(--critical); margin-top: 12px;
    border-left: 3px solid var(--critical); padding-left: 10px;
  }

  .form .actions { display: flex; align-items: center; gap: 12px; margin-top: 18px; }
  .form button.send {
    font: 600 12px/1 'Segoe UI', system-ui, sans-serif; letter-spacing: .06em; text-transform: uppercase;
    padding: 10px 18px; color: var(--surface); background: var(--accent);
    border: 0; border-radius: 6px; cursor: pointer;
  }
  .form button.send:disabled { opacity: .55; cursor: default; }
  .form button.send:focus-visible { outline: 2px solid var(--accent); outline-offset: 2px; }
  .form .sending { font-size: 12px; color: var(--muted); }

  /* Choosing a file. The button is quiet next to Send - attaching something is optional and
     should not compete with the thing that finishes the form. */
  .field .picker { display: flex; align-items: center; gap: 10px; margin-top: 6px; flex-wrap: wrap; }
  .field button.choose {
    font: 600 11px/1 'Segoe UI', system-ui, sans-serif; letter-spacing: .04em;
    padding: 8px 12px; color: var(--text-primary); background: var(--field-fill, transparent);
    border: 1px solid var(--border); border-radius: 6px; cursor: pointer;
  }
  .field button.choose:hover { border-color: var(--accent); }
  .field button.choose:focus-visible { outline: 2px solid var(--accent); outline-offset: 2px; }
  .field .chosen { font-size: 12px; color: var(--text-secondary); }

  /* What is attached so far, one per line. A list rather than a run-on sentence of names: each
     needs its own way off, and a name with a button after it is a row, not a phrase. */
  .field ul.files { list-style: none; margin: 8px 0 0; padding: 0; width: 100%; }
  .field ul.files li {
    display: flex; align-items: center; gap: 8px;
    padding: 5px 8px; margin-bottom: 4px;
    border: 1px solid var(--line); border-radius: 4px;
    font-size: 12px;
  }
  .field ul.files .name { flex: 1 1 auto; overflow-wrap: anywhere; }
  .field ul.files button.drop {
    flex: none; width: 22px; height: 22px; line-height: 1;
    border: 1px solid var(--line); border-radius: 4px;
    background: none; color: var(--text-secondary);
    font-size: 14px; cursor: pointer;
  }
  .field ul.files button.drop:hover { border-color: var(--critical); color: var(--critical); }
  .field ul.files button.drop:focus-visible { outline: 2px solid var(--accent); outline-offset: 2px; }

  @media (forced-colors: active) {
    .tile, .card, #tip { border-color: CanvasText; }
    .tile .value, h1 { color: CanvasText; }
  }
</style>
</head>
<body>
<div id='loader'><div class='inner'><div class='stage'><div class='tilt'><svg class='cog' viewBox='-70 -70 140 140' aria-hidden='true'><g id='cogteeth'></g></svg></div></div><div class='word'>Loading&hellip;</div></div></div>
<div class='wrap'>
  <div id='cornerHost'></div>

  <header>
    <h1 id='title'></h1>
    <span class='sub' id='subtitle'></span>
    <span class='stamp' id='stamp'></span>
  </header>

  <div id='backHost'></div>

  <div class='pagetabs' id='tabHost' role='tablist'></div>

  <div class='searchrow' id='searchHost'></div>

  <div class='filters' id='filters' role='group' aria-label='Date range'></div>

  <div class='tiles' id='tiles'></div>

  <div id='listingHost'></div>

  <div id='formHost'></div>

  <section class='card' id='chartCard'>
    <h2 id='chartTitle'></h2>
    <div class='hint' id='chartHint'></div>
    <div class='legend' id='legend'></div>
    <div id='plot'></div>
    <button class='table-toggle' id='tableToggle' aria-expanded='false'></button>
    <div id='tableHost'></div>
  </section>
</div>
<div id='tip' role='status'></div>

<script>
(function () {
  'use strict';

  var THEME = /*__THEME__*/null;
  var DATA = /*__DATA__*/null;
  var RANGE = 'Today';
  var SHOW_TABLE = false;

  var RANGES = [
    { key: 'Today', label: 'Today' },
    { key: 'Last7Days', label: 'Last 7 days' },
    { key: 'Last30Days', label: 'Last 30 days' }
  ];

  var STATUS_GLYPH = { Good: '●', Warning: '▲', Serious: '▲', Critical: '■' };

  var nf = new Intl.NumberFormat();
  var el = function (tag, cls) { var n = document.createElement(tag); if (cls) n.className = cls; return n; };
  var clear = function (n) { while (n.firstChild) { n.removeChild(n.firstChild); } };
  var svgEl = function (tag) { return document.createElementNS('http://www.w3.org/2000/svg', tag); };

  function statusColour(status) {
    if (!status || status === 'Neutral') { return THEME.muted; }
    var key = status.charAt(0).toLowerCase() + status.slice(1);
    return THEME.status[key] || THEME.muted;
  }

  function applyTheme(theme) {
    THEME = theme;
    var s = document.documentElement.style;
    s.setProperty('--surface', theme.surface);
    s.setProperty('--text-primary', theme.textPrimary);
    s.setProperty('--text-secondary', theme.textSecondary);
    s.setProperty('--muted', theme.muted);
    s.setProperty('--grid', theme.grid);
    s.setProperty('--border', theme.border);
    s.setProperty('--accent', theme.accent);
    s.setProperty('--menu-highlight', theme.menuHighlight);
    s.setProperty('--notice', theme.notice);
    s.setProperty('--notice-edge', theme.noticeEdge);
    s.setProperty('--notice-wash', theme.noticeWash);

    // For an answer a form cannot do without. Fixed by role like the rest of the status colours -
    // a missing field means one thing wherever it appears.
    s.setProperty('--critical', theme.status && theme.status.critical ? theme.status.critical : '#d03b3b');
    document.documentElement.style.colorScheme = theme.dark ? 'dark' : 'light';
    render();
  }

  function post(message) {
    if (window.chrome && window.chrome.webview) { window.chrome.webview.postMessage(message); }
  }

  // ---- filters -------------------------------------------------------------

  function renderFilters() {
    var host = document.getElementById('filters');
    clear(host);

    RANGES.forEach(function (r) {
      var b = el('button');
      b.type = 'button';
      b.textContent = r.label;
      b.setAttribute('aria-pressed', r.key === RANGE ? 'true' : 'false');
      b.addEventListener('click', function () {
        if (RANGE === r.key) { return; }
        RANGE = r.key;
        renderFilters();
        setLoading(true);
        post(JSON.stringify({ action: 'range', value: r.key }));
      });
      host.appendChild(b);
    });
  }

  // ---- tiles ---------------------------------------------------------------

  // ---- back ----------------------------------------------------------------

  /*  A page's own tabs. The one being shown is not a button you can press again - pressing it
      would reload the page you are already on, and a control that does nothing is a control
      people stop trusting. */
  function renderTabs() {
    var host = document.getElementById('tabHost');
    clear(host);

    (DATA.Tabs || []).forEach(function (t) {
      var b = el('button');
      b.type = 'button';
      b.setAttribute('role', 'tab');
      b.setAttribute('aria-selected', t.Selected ? 'true' : 'false');
      b.textContent = t.Label || '';

      if (t.Count !== null && t.Count !== undefined) {
        var n = el('span', 'count');
        n.textContent = t.Count;
        b.appendChild(n);
      }

      if (!t.Selected) {
        b.addEventListener('click', function () {
          setLoading(true);
          post(JSON.stringify({ action: 'tile', value: t.Action }));
        });
      } else {
        b.disabled = true;
      }

      host.appendChild(b);
    });
  }

  function renderBack() {
    var host = document.getElementById('backHost');
    clear(host);

    if (!DATA.BackLabel && !DATA.PageAction) { return; }

    var row = el('div', 'backrow');

    if (DATA.BackLabel) {
      var b = el('button', 'back');
      b.type = 'button';
      b.textContent = '←  ' + DATA.BackLabel;
      b.addEventListener('click', function () {
        setLoading(true);
        /*  A page reached from another page goes back to that one. Without this, leaving an issue
            would land on the figures and not on the list it was opened from. */
        post(DATA.BackAction
          ? JSON.stringify({ action: 'tile', value: DATA.BackAction })
          : JSON.stringify({ action: 'back' }));
      });
      row.appendChild(b);
    }

    /*  Beside Back, and filled where Back is outlined. It is the thing somebody came to the page
        to do, and before this it existed only as a card under however many rows the list had. */
    if (DATA.PageAction) {
      var a = el('button', 'pageaction');
      a.type = 'button';
      a.textContent = DATA.PageActionLabel || 'New';
      a.addEventListener('click', function () {
        setLoading(true);
        post(JSON.stringify({ action: 'tile', value: DATA.PageAction }));
      });
      row.appendChild(a);
    }

    /*  The other shape of the same page. Outlined rather than filled - it changes how the page
        looks, which is a smaller thing than what the filled button does. */
    if (DATA.ViewAction) {
      var v = el('button', 'back viewswitch');
      v.type = 'button';
      v.textContent = DATA.ViewActionLabel || 'Switch view';
      v.addEventListener('click', function () {
        setLoading(true);
        post(JSON.stringify({ action: 'tile', value: DATA.ViewAction }));
      });
      row.appendChild(v);
    }

    host.appendChild(row);
  }

  // ---- search --------------------------------------------------------------

  /*  Over what is already on the page, as the reader types. The same thing ReusableSearchBar does
      to SourceItems on a WinForms screen: these pages carry at most a few dozen rows and all of
      them are already here, so going back for every keystroke would buy nothing.

      Every word has to appear somewhere in the row, in any order and ignoring case, so
      'fortnight print' finds the same row as 'print fortnight'. */
  function rowText(node) {
    return (node.textContent || '').toLowerCase();
  }

  /*  Splits what was typed into field terms and plain words, the way ReusableSearchBar reads a
      query on a WinForms screen.

      'fortnight by:smith' is both: every plain word has to appear somewhere in the row, and every
      field term has to match that field. A key the page did not advertise is not a field at all -
      it goes back in as ordinary text, so somebody typing a time or a ratio gets what they meant
      rather than nothing. */
  function parseQuery(query) {
    var keys = (DATA.SearchKeys || []).map(function (k) { return String(k).toLowerCase(); });
    var terms = { words: [], fields: [] };

    String(query || '').toLowerCase().split(/\s+/).forEach(function (part) {
      if (!part) { return; }

      var at = part.indexOf(':');

      if (at > 0 && at < part.length - 1) {
        var key = part.slice(0, at);

        if (keys.indexOf(key) >= 0) {
          terms.fields.push({ key: key, value: part.slice(at + 1) });
          return;
        }
      }

      terms.words.push(part);
    });

    return terms;
  }

  function matches(node, terms) {
    var hay = rowText(node);

    var everyWord = terms.words.every(function (w) { return hay.indexOf(w) >= 0; });
    if (!everyWord) { return false; }

    // The map the renderer stashed on the element when it built it - no round trip, no attribute
    // to escape, and it holds the value as the model meant it rather than as the page printed it.
    var fields = node.__search || {};

    return terms.fields.every(function (f) {
      var value = fields[f.key];
      return value !== undefined && value !== null &&
             String(value).toLowerCase().indexOf(f.value) >= 0;
    });
  }

  function applySearch(query) {
    var terms = parseQuery(query);
    var hosts = [document.getElementById('tiles'), document.getElementById('listingHost')];
    var shown = 0, total = 0;

    hosts.forEach(function (host) {
      if (!host) { return; }

      Array.prototype.forEach.call(host.querySelectorAll('[data-searchable]'), function (node) {
        total++;
        var hit = matches(node, terms);
        node.style.display = hit ? '' : 'none';
        if (hit) { shown++; }
      });

      /*  A group whose every row has just been hidden should go too, heading and all - an empty
          heading reads as a section with nothing in it rather than as one filtered out. */
      Array.prototype.forEach.call(host.querySelectorAll('[data-group]'), function (group) {
        var any = Array.prototype.some.call(group.querySelectorAll('[data-searchable]'), function (n) {
          return n.style.display !== 'none';
        });
        group.style.display = any ? '' : 'none';
      });
    });

    /*  How many of how many, while a search is running. Without it a short list and a list that
        has been filtered down to three look identical, and somebody can read a filtered page as
        the whole of what exists. */
    var count = document.getElementById('searchCount');
    if (count) {
      var searching = terms.words.length > 0 || terms.fields.length > 0;
      count.style.display = (searching && shown > 0) ? '' : 'none';
      count.textContent = shown + ' of ' + total;
    }

    var none = document.getElementById('searchNone');
    if (none) {
      none.style.display = (total > 0 && shown === 0) ? '' : 'none';
      none.textContent = 'Nothing here matches ' + String(query || '').trim() + '.';
    }
  }

  function renderSearch() {
    var host = document.getElementById('searchHost');
    clear(host);

    if (!DATA.Searchable) { return; }

    var line = el('div', 'searchline');

    var box = el('input', 'searchbox');
    box.type = 'search';
    box.setAttribute('placeholder', DATA.SearchPlaceholder || 'Search');
    box.setAttribute('aria-label', DATA.SearchPlaceholder || 'Search');
    box.addEventListener('input', function () { applySearch(box.value); });
    line.appendChild(box);

    var count = el('span', 'searchcount');
    count.id = 'searchCount';
    count.style.display = 'none';
    line.appendChild(count);

    host.appendChild(line);

    /*  The field names spelled out under the box. A search that accepts a key and never says so
        is a search nobody uses that way - and these are exactly the people who would, because
        they are looking for their own report among thirty. */
    if (DATA.SearchKeys && DATA.SearchKeys.length) {
      var hint = el('div', 'searchhint');
      hint.textContent = 'Narrow to one field with ' +
        DATA.SearchKeys.map(function (k) { return k + ':'; }).join('  ') +
        '  - for example  ' + DATA.SearchKeys[0] + ':smith';
      host.appendChild(hint);
    }

    var none = el('div', 'searchnone');
    none.id = 'searchNone';
    none.style.display = 'none';
    host.appendChild(none);
  }

  // ---- corner tile ---------------------------------------------------------

  function renderCorner() {
    var host = document.getElementById('cornerHost');
    clear(host);

    var t = DATA.CornerTile;

    // Nothing there is the ordinary state, and an empty amber box showing a zero would be one
    // more thing to look past every time the page refreshes.
    if (!t) { return; }

    var box = t.Action ? el('button', 'corner clickable') : el('div', 'corner');

    /*  Amber when there is something to read, quiet when there is not. The tile is always drawn
        now - it is the way in - so the colour has to do the work that disappearing used to, and an
        amber box shouting a zero would be worse than no box at all. */
    if (t.Status === 'Good') { box.className += ' settled'; }
    if (t.Action) {
      box.type = 'button';
      box.addEventListener('click', function () {
        setLoading(true);
        post(JSON.stringify({ action: 'tile', value: t.Action }));
      });
    }

    var count = el('div', 'count');
    count.textContent = t.Value || '';
    box.appendChild(count);

    var words = el('div', 'words');

    var who = el('div', 'who');
    who.textContent = t.Label || '';
    words.appendChild(who);

    if (t.Caption) {
      var hint = el('div', 'hint');
      hint.textContent = t.Caption;
      words.appendChild(hint);
    }

    box.appendChild(words);
    host.appendChild(box);
  }

  // Whether the page has any rows in its list - which decides whether an empty tile area is empty.
  function anyListed() {
    var sections = DATA.Listing && DATA.Listing.Sections ? DATA.Listing.Sections : [];

    for (var i = 0; i < sections.length; i++) {
      if (sections[i].Rows && sections[i].Rows.length) { return true; }
    }

    return false;
  }

  /*  A list of work, in sections.

      Deliberately not tiles and deliberately not the data table under the chart. Tiles are for a
      handful of figures or for a document; the data table restates a chart. This is a queue: read
      down, one row against the next, and longer every week. So the rows are flush and hairline
      separated, as tall as their content and no taller, and the only ornament is the status rail -
      which is the one thing somebody scanning the list is actually looking for.

      An empty section is not drawn. A heading over nothing is a question nobody asked. */
  function renderListing() {
    var host = document.getElementById('listingHost');
    clear(host);

    if (!DATA.Listing || !anyListed()) { return; }

    var box = el('div', 'listing');

    /*  How the list is ordered, where it offers a choice. Above the first heading rather than in
        the page's button row, because it belongs to the list and not to the page. */
    if (DATA.Listing.Sorts && DATA.Listing.Sorts.length > 1) {
      var sorts = el('div', 'sorts');
      var said = el('span', 'by');
      said.textContent = 'Order by';
      sorts.appendChild(said);

      DATA.Listing.Sorts.forEach(function (s) {
        if (s.Selected) {
          var current = el('span', 'sort on');
          current.textContent = s.Label;
          sorts.appendChild(current);
          return;
        }

        var pick = el('button', 'sort');
        pick.type = 'button';
        pick.textContent = s.Label;
        pick.addEventListener('click', function () {
          setLoading(true);
          post(JSON.stringify({ action: 'tile', value: s.Action }));
        });
        sorts.appendChild(pick);
      });

      box.appendChild(sorts);
    }

    (DATA.Listing.Sections || []).forEach(function (section) {
      if (!section.Rows || !section.Rows.length) { return; }

      var group = el('div', 'group');

      // So a search that hides every row in a group takes the heading with it, rather than
      // leaving a heading standing over nothing.
      group.setAttribute('data-group', '1');

      var head = el('h3');
      // A tint where the model names one - five priorities against four status colours.
      var sectionColour = section.Tint || statusColour(section.Status);

      if (section.Status && section.Status !== 'Neutral') {
        // Glyph as well as colour, the same rule the tiles follow.
        var g = el('span', 'glyph');
        g.style.color = sectionColour;
        g.textContent = STATUS_GLYPH[section.Status] || '●';
        g.setAttribute('aria-hidden', 'true');
        head.appendChild(g);
      }

      head.appendChild(document.createTextNode(section.Label || ''));

      var count = el('span', 'count');
      count.textContent = section.Rows.length;
      head.appendChild(count);

      if (section.Note) {
        var note = el('span', 'note');
        note.textContent = section.Note;
        head.appendChild(note);
      }

      group.appendChild(head);

      var rows = el('div', 'rows');

      section.Rows.forEach(function (r) {
        var colour = r.Tint || statusColour(r.Status);

        // A row that leads somewhere is a real button, so it can be tabbed to and pressed with a
        // keyboard. One that only reports stays a div.
        var row = r.Action ? el('button', 'row go') : el('div', 'row');

        // The list-view counterpart of the tile marker above.
        row.setAttribute('data-searchable', '1');
        row.__search = r.Search || {};

        if (r.Action) {
          row.type = 'button';
          row.addEventListener('click', function () {
            setLoading(true);
            post(JSON.stringify({ action: 'tile', value: r.Action }));
          });
        }

        row.style.borderLeftColor = colour;

        var main = el('div', 'main');
        var line = el('div', 'line');

        if (r.Lead) {
          var lead = el('span', 'lead');
          lead.style.color = colour;
          lead.textContent = r.Lead;
          line.appendChild(lead);
        }

        var title = el('span', 'title');
        title.textContent = r.Title || '';
        line.appendChild(title);

        main.appendChild(line);

        if (r.Meta && r.Meta.length) {
          var meta = el('div', 'meta');

          r.Meta.forEach(function (m) {
            var chip = el('span');
            chip.textContent = m;
            meta.appendChild(chip);
          });

          main.appendChild(meta);
        }

        row.appendChild(main);

        if (r.Trailing) {
          var when = el('span', 'when');
          when.style.color = colour;
          when.textContent = r.Trailing;
          row.appendChild(when);
        }

        rows.appendChild(row);
      });

      group.appendChild(rows);
      box.appendChild(group);
    });

    host.appendChild(box);
  }

  function renderTiles() {
    var host = document.getElementById('tiles');
    clear(host);

    host.className = DATA.SingleColumn ? 'tiles single' : (DATA.TilesOnly ? 'tiles wide' : 'tiles');

    /*  A listing page with nothing on it has no chart to put a message in, so it says so here.
        A page whose point is the form below has nothing missing - an empty-list message printed
        over a form somebody is about to fill in reads as the page having failed to load, and the
        same goes for one whose rows are in the list underneath rather than in tiles. */
    if (DATA.TilesOnly && !DATA.Form && !anyListed() && (!DATA.Tiles || !DATA.Tiles.length)) {
      var none = el('div', 'tiles-empty');
      none.textContent = DATA.EmptyMessage || 'Nothing to show.';
      host.appendChild(none);
      return;
    }

    /*  Tiles are grouped by what the reader is meant to do about them rather than listed flat -
        see DashboardBand. A page that sets no band on anything produces one group with no heading,
        which is exactly what every page drew before. */
    var BANDS = [
      { key:'WaitingOnYou',   title:'Waiting on you',   note:'yours to clear' },
      { key:'KeepingAnEyeOn', title:'Keeping an eye on', note:'figures, and other people’s lists' },
      { key:'NeedsSettingUp', title:'Needs setting up',  note:'' },
      { key:'GoTo',           title:'Go to',             note:'pages, not counts' }
    ];

    var all = DATA.Tiles || [];
    var banded = all.some(function (t) { return t.Band && t.Band !== 'WaitingOnYou'; });

    BANDS.forEach(function (band) {
      var mine = all.filter(function (t) {
        return (t.Band || 'WaitingOnYou') === band.key;
      });

      if (!mine.length) { return; }

      var into = host;

      if (banded) {
        var head = el('div', 'bandhead');
        var h = el('h3');
        h.textContent = band.title;
        head.appendChild(h);

        if (band.note) {
          var n = el('span');
          n.textContent = band.note;
          head.appendChild(n);
        }

        head.appendChild(el('i', 'line'));
        host.appendChild(head);

        into = el('div', band.key === 'GoTo' ? 'goto'
                       : band.key === 'KeepingAnEyeOn' ? 'watch' : 'band');
        host.appendChild(into);
      }

      mine.forEach(function (t) { into.appendChild(buildTile(t, band.key)); });
    });
  }

  /*  One tile. Pulled out of renderTiles so the band loop above can place it, and so the Go to
      band can be drawn as a link rather than a figure - a tile showing a dash where every other
      tile shows a count is not a tile, it is a button wearing one. */
  function buildTile(t, band) {
    if (band === 'GoTo') {
      var link = el('button', 'lnk');
      link.appendChild(el('i', 'd'));
      var text = el('span');
      text.textContent = t.Label || '';
      link.appendChild(text);

      /*  The same message every other clickable thing on the page sends. It used to post the
          bare string 'drill:' + action, which the host cannot read: OnWebMessage handles the one
          plain word 'ready' and puts everything else through JObject.Parse, where a string like
          drill:faults throws and is swallowed by a bare catch. The click did nothing, silently.

          setLoading(true) belongs with it rather than being decoration. The host turns the
          loading state back off when the hosting form takes the action instead of the data
          source, and that only balances if the page went into one on the way out. */
      if (t.Action) {
        link.type = 'button';
        link.addEventListener('click', function () {
          setLoading(true);
          post(JSON.stringify({ action: 'tile', value: t.Action }));
        });
      }

      if (t.Caption) { link.title = t.Caption; }

      return link;
    }

    return buildFigure(t, band);
  }

  function buildFigure(t, band) {
      var colour = statusColour(t.Status);

      // A tile that does something is a button, so it can be reached by keyboard and announced
      // as pressable. A plain figure stays a div - nothing to press, nothing to tab through.
      var tile = t.Action ? el('button', 'tile clickable') : el('div', 'tile');

      // What the search box hides and shows. Marked here so the filter never has to know what a
      // tile is made of - it reads the text that ended up in it.
      tile.setAttribute('data-searchable', '1');

      // The model's own field map, kept on the element for the search to read back.
      tile.__search = t.Search || {};

      if (t.Action) {
        tile.type = 'button';
        tile.addEventListener('click', function () {
          setLoading(true);
          post(JSON.stringify({ action: 'tile', value: t.Action }));
        });
      }

      var rule = el('div', 'rule');
      rule.style.background = colour;
      tile.appendChild(rule);

      var label = el('div', 'label');
      if (t.Status && t.Status !== 'Neutral') {
        // Glyph plus the label, so the state never rests on colour alone - two of the four
        // status colours sit below 3:1 on the light surface.
        var g = el('span', 'glyph');
        g.style.color = colour;
        g.textContent = STATUS_GLYPH[t.Status] || '●';
        g.setAttribute('aria-hidden', 'true');
        label.appendChild(g);
      }
      label.appendChild(document.createTextNode(t.Label || ''));
      tile.appendChild(label);

      // Text and a value are alternatives, not a pair: an empty 27px line would leave a gap that
      // reads as something failing to load.
      if (t.Text) {
        var body = el('div', 'text');
        body.textContent = t.Text;
        tile.appendChild(body);
      } else {
        var value = el('div', 'value');
        value.textContent = t.Value || '';
        tile.appendChild(value);
      }

      if (t.Caption) {
        var cap = el('div', 'caption');
        cap.textContent = t.Caption;
        tile.appendChild(cap);
      }

      /*  Pictures and recordings, under the words they belong to.

          Fetched from the issues service by the page itself. A machine that cannot reach it shows
          a broken frame rather than nothing, which is the honest answer - the file is there, this
          machine cannot see it - and the caption underneath still says what it was. */
      (t.Images || []).forEach(function (img) {
        var figure = el('figure', 'shot');

        if (img.IsVideo) {
          var video = el('video');
          video.src = img.Url;
          video.controls = true;
          video.preload = 'metadata';
          figure.appendChild(video);
        } else {
          var picture = el('img');
          picture.src = img.Url;
          picture.alt = img.Caption || 'Attached picture';
          picture.loading = 'lazy';
          figure.appendChild(picture);
        }

        if (img.Caption) {
          var legend = el('figcaption');
          legend.textContent = img.Caption;
          figure.appendChild(legend);
        }

        tile.appendChild(figure);
      });

      if (t.Action) {
        // Says the tile leads somewhere. Hover and the cursor say it too, but neither survives a
        // keyboard or a touchscreen.
        var more = el('div', 'more');
        more.textContent = t.ActionLabel || 'View →';
        tile.appendChild(more);
      }

      if (band === 'KeepingAnEyeOn') { tile.className += ' quiet'; }

      return tile;
  }

  // ---- a form on the page --------------------------------------------------

  /*  Drawn from the model like everything else: the data source says what the fields are and the
      page draws them. It knows nothing about issues, faults or GitHub - only Text, Paragraph, Choice
      and Check, and which answers may not be left empty.

      The required check here is a courtesy, not the rule. It saves a round trip for an empty box;
      the data source checks again, because this page is a WebView2 and because whether a report can
      be acted on is not the page's judgement to make. */
  /*  Fills a dropdown, keeping the current answer where the new list still offers it.

      A required Choice opens on a blank placeholder rather than on its first option. A box that
      arrives already naming whichever part happens to sort first is a box somebody sends without
      looking at, and a fault report filed against the wrong screen is worse than one filed against
      none - somebody goes and looks there. */
  function fillChoices(select, choices, keep, required) {
    clear(select);

    if (required) {
      var blank = el('option');
      blank.value = '';
      blank.textContent = choices.length ? 'Choose one...' : 'Nothing to choose from';
      select.appendChild(blank);
    }

    choices.forEach(function (option) {
      var choice = el('option');
      choice.value = option;
      choice.textContent = option;
      select.appendChild(choice);
    });

    select.value = keep && choices.indexOf(keep) >= 0 ? keep : (required ? '' : (choices[0] || ''));
  }

  function renderForm() {
    var host = document.getElementById('formHost');
    clear(host);

    var form = DATA.Form;
    if (!form) { return; }

    var box = el('section', 'form');

    var heading = el('h2');
    heading.textContent = form.Title || '';
    box.appendChild(heading);

    if (form.Intro) {
      var intro = el('p', 'intro');
      intro.textContent = form.Intro;
      box.appendChild(intro);
    }

    var anyRequired = (form.Fields || []).some(function (f) { return f.Required; });
    if (anyRequired) {
      var note = el('p', 'rule-note');
      // Whatever the form says its rule is. The default fits a form where only dropdowns are needed.
      note.textContent = form.RequiredNote
        || 'Fill in as much or as little as you like - only the dropdowns are needed.';
      box.appendChild(note);
    }

    var fields = el('div', 'fields');
    var controls = [];

    (form.Fields || []).forEach(function (f) {
      var row = el('div', 'field' + (f.Kind === 'Check' ? ' check' : '') + (f.Problem ? ' bad' : ''));

      // A real id, so the label is clickable and so the platform can carry the value across a
      // republish rather than emptying a half-written report.
      var id = 'f_' + f.Key;
      var input;

      if (f.Kind === 'Paragraph') {
        input = el('textarea');
      } else if (f.Kind === 'Choice') {
        input = el('select');
        fillChoices(input, f.Options || [], f.Value, f.Required);
      } else if (f.Kind === 'Check') {
        input = el('input');
        input.type = 'checkbox';
      } else if (f.Kind === 'File') {
        /*  A hidden input holding the name of whatever was chosen, so it travels with the rest of
            the answers like any other field. The button beside it is what people press; the file
            itself is picked by the hosting form, because a page cannot open a file dialog worth
            using. */
        input = el('input');
        input.type = 'hidden';
      } else {
        input = el('input');
        input.type = 'text';
      }

      input.id = id;
      if (f.MaxLength && f.Kind !== 'Choice' && f.Kind !== 'Check') { input.maxLength = f.MaxLength; }

      if (f.Kind === 'Check') {
        input.checked = f.Value === 'true';
      } else if (f.Value) {
        input.value = f.Value;
      }

      var label = el('label');
      label.setAttribute('for', id);
      label.textContent = f.Label || '';

      /*  The tick comes before its own label and everything else after: on a checkbox the label is
          the sentence being agreed to, and reading it under the box it belongs to is wrong. */
      if (f.Kind === 'Check') {
        row.appendChild(input);
        row.appendChild(label);

        /*  A tick that says a picture is about to be sent, and then does not show it, is asking
            somebody to take our word for what is on their own screen - which may have a customer's
            name or somebody's pay on it. Showing it is the whole point of asking. */
        if (f.PreviewDataUri) {
          var preview = el('img', 'preview');
          preview.src = f.PreviewDataUri;
          preview.alt = '';
          row.appendChild(preview);
        }
      } else if (f.Kind === 'File') {
        row.appendChild(label);

        if (f.Hint) {
          var fileHint = el('span', 'hint');
          fileHint.textContent = f.Hint;
          row.appendChild(fileHint);
        }

        var picked = (f.Files && f.Files.length) ? f.Files : [];

        var picker = el('div', 'picker');

        var choose = el('button', 'choose');
        choose.type = 'button';
        choose.textContent = picked.length ? 'Attach another file...' : 'Choose a file...';

        var chosen = el('span', 'chosen');
        chosen.textContent = picked.length
          ? (picked.length === 1 ? '1 file attached' : picked.length + ' files attached')
          : 'Nothing chosen';

        /*  Everything typed so far goes with the request. The page is about to be left while a
            file dialog is open, and coming back to an empty form would be worse than having no
            way to attach anything at all. */
        choose.addEventListener('click', function () {
          setLoading(true);
          post(JSON.stringify({ action: 'file', value: form.SubmitAction, fields: collect(controls) }));
        });

        picker.appendChild(choose);
        picker.appendChild(chosen);
        row.appendChild(picker);

        /*  One line per file, each with its own way off. Removing by cancelling the dialog was the
            only way before, and with several attached that can only ever mean all of them. */
        if (picked.length) {
          var list = el('ul', 'files');

          picked.forEach(function (name, index) {
            var item = el('li');

            var what = el('span', 'name');
            what.textContent = name;

            var drop = el('button', 'drop');
            drop.type = 'button';
            drop.title = 'Take ' + name + ' off this report';
            drop.setAttribute('aria-label', 'Remove ' + name);
            drop.textContent = '×';

            drop.addEventListener('click', function () {
              setLoading(true);
              post(JSON.stringify({
                action: 'file-remove',
                value: form.SubmitAction,
                index: index,
                fields: collect(controls)
              }));
            });

            item.appendChild(what);
            item.appendChild(drop);
            list.appendChild(item);
          });

          row.appendChild(list);
        }

        row.appendChild(input);
      } else {
        row.appendChild(label);

        if (f.Hint) {
          var hint = el('span', 'hint');
          hint.textContent = f.Hint;
          row.appendChild(hint);
        }

        row.appendChild(input);
      }

      /*  A box you type a name into, with what matches underneath.

          The same job the ReusableSearchBar does on the WinForms screens - type a few letters of a
          name and pick from what comes back - which cannot be that control here, because this page
          is a WebView2 and that one is a TextBox. What it can be is the same behaviour: match on
          every word typed, in any order, against the whole entry, so 'fred exa' finds Fred at
          Exampleton; keyboard as well as mouse; and nothing accepted that is not on the list.

          A dropdown was the alternative and it does not scale: this list is every current employee
          of every company in the group, which is hundreds of names in one select. */
      if (f.Kind === 'Lookup') {
        var panel = el('div', 'matches');
        panel.hidden = true;
        row.appendChild(panel);

        var choices = f.Options || [];
        var at = -1;

        input.autocomplete = 'off';

        var paintMatches = function (open) {
          clear(panel);
          at = -1;

          var typed = String(input.value || '').trim().toLowerCase();
          var words = typed.length ? typed.split(/\s+/) : [];

          // Nothing typed shows nothing: a panel of 300 names on focus is not help.
          var found = words.length === 0 ? [] : choices.filter(function (c) {
            var hay = c.toLowerCase();
            return words.every(function (w) { return hay.indexOf(w) >= 0; });
          });

          // An exact hit is the answer, not a suggestion to keep offering.
          if (found.length === 1 && found[0].toLowerCase() === typed) { found = []; }

          panel.hidden = !open || found.length === 0;

          found.slice(0, 8).forEach(function (c) {
            var hit = el('button', 'match');
            hit.type = 'button';
            hit.textContent = c;
            hit.addEventListener('mousedown', function (e) {
              // mousedown, not click: blur would have closed the panel first.
              e.preventDefault();
              input.value = c;
              paintMatches(false);
            });
            panel.appendChild(hit);
          });

          if (!panel.hidden && found.length > 8) {
            var more = el('div', 'more');
            more.textContent = (found.length - 8) + ' more - keep typing';
            panel.appendChild(more);
          }
        };

        var highlight = function (step) {
          var hits = panel.querySelectorAll('button.match');
          if (!hits.length) { return; }

          at = (at + step + hits.length) % hits.length;

          for (var i = 0; i < hits.length; i++) {
            hits[i].className = i === at ? 'match on' : 'match';
          }

          hits[at].scrollIntoView({ block: 'nearest' });
        };

        input.addEventListener('input', function () { paintMatches(true); });
        input.addEventListener('focus', function () { paintMatches(true); });
        input.addEventListener('blur', function () { panel.hidden = true; });

        input.addEventListener('keydown', function (e) {
          if (panel.hidden) { return; }

          if (e.key === 'ArrowDown') { e.preventDefault(); highlight(1); }
          else if (e.key === 'ArrowUp') { e.preventDefault(); highlight(-1); }
          else if (e.key === 'Escape') { panel.hidden = true; }
          else if (e.key === 'Enter') {
            var hits = panel.querySelectorAll('button.match');

            // Enter on a highlighted name takes it; Enter on a half-typed one submits, which is
            // what a form does and what somebody expects.
            if (at >= 0 && hits[at]) {
              e.preventDefault();
              input.value = hits[at].textContent;
              paintMatches(false);
            }
          }
        });
      }

      if (f.Problem) {
        var problem = el('span', 'problem');
        problem.textContent = f.Problem;
        row.appendChild(problem);
      }

      // A group heading belongs to the field that starts the group, so it travels with it.
      if (f.Heading) {
        var group = el('div', 'group');
        var groupName = el('h4');
        groupName.textContent = f.Heading;
        group.appendChild(groupName);

        if (f.HeadingNote) {
          var groupNote = el('p');
          groupNote.textContent = f.HeadingNote;
          group.appendChild(groupNote);
        }

        fields.appendChild(group);
      }

      fields.appendChild(row);
      controls.push({ field: f, input: input, row: row });
    });

    /*  Dropdowns that narrow each other - part of DataHub, then the screen, then whatever sits
        under that. Wired after every control exists, because a child has to find its parent.

        Keyed on the whole chain of answers above, not just the one immediately above, because the
        same name appears under more than one part of DataHub. */
    var byKey = {};
    controls.forEach(function (c) { byKey[c.field.Key] = c; });

    function pathAbove(c) {
      var steps = [], walk = byKey[c.field.DependsOn];

      while (walk) {
        steps.unshift(String(walk.input.value || ''));
        walk = byKey[walk.field.DependsOn];
      }

      return steps.join('\u001F');
    }

    var dependants = controls.filter(function (c) { return c.field.DependsOn && byKey[c.field.DependsOn]; });

    function refillFrom(index, keep) {
      for (var i = index; i < dependants.length; i++) {
        var c = dependants[i];
        var choices = (c.field.OptionsFor || {})[pathAbove(c)] || [];

        /*  A level with nothing under the answers above it is not a question. Directory then
            Personnel is a whole answer, and a third box offering nothing beneath it makes a
            finished form look broken. */
        c.row.hidden = choices.length === 0;

        /*  Keeps what was already chosen where the new list still has it, which matters coming
            back from a refused form and when the toolbar button has filled the boxes in: nothing
            the person picked - or that was picked for them - should move on its own. */
        fillChoices(c.input, choices, i === index ? keep : c.input.value, c.field.Required);
      }
    }

    dependants.forEach(function (c, index) {
      var parent = byKey[c.field.DependsOn];

      // Everything below this one is restated too: changing the part of DataHub cannot leave a
      // screen from the old part sitting in the box under it.
      parent.input.addEventListener('change', function () { refillFrom(index, c.input.value); });
    });

    /*  Once now, so every box is right on arrival rather than only after a change - and each from
        the model's own value, because the empty first pass has already cleared the controls. */
    for (var d = 0; d < dependants.length; d++)
      refillFrom(d, dependants[d].field.Value);

    box.appendChild(fields);

    if (form.Problem) {
      var top = el('p', 'problem-top');
      top.textContent = form.Problem;
      box.appendChild(top);
    }

    var actions = el('div', 'actions');

    var send = el('button', 'send');
    send.type = 'button';
    send.textContent = form.SubmitLabel || 'Send';

    var saying = el('span', 'sending');

    /*  What every control holds, keyed the way the data source asked for it.

        Shared by Send and by the button that opens a file dialog, because the page is left open
        while that dialog is up and everything typed has to come back afterwards. Two copies of
        this would be two chances for the two of them to disagree about what the form said. */
    function collect(list) {
      var values = {};

      list.forEach(function (c) {
        if (c.row.hidden) {
          // A hidden level is not a question - see refillFrom.
          values[c.field.Key] = '';
          return;
        }

        values[c.field.Key] = c.field.Kind === 'Check'
          ? (c.input.checked ? 'true' : 'false')
          : String(c.input.value || '').trim();
      });

      return values;
    }

    send.addEventListener('click', function () {
      var values = collect(controls);
      var firstBad = null;

      controls.forEach(function (c) {
        /*  A ticked box is an answer; an unticked one is an answer too. Only text can be missing -
            and a required dropdown still sitting on its blank placeholder, which is the same thing
            said in a different control. A hidden level is not asked for at all. */
        var missing = c.field.Required && c.field.Kind !== 'Check' && c.field.Kind !== 'File'
                      && !c.row.hidden && values[c.field.Key].length === 0;

        c.row.classList.toggle('bad', missing);

        var existing = c.row.querySelector('.problem');
        if (existing) { existing.remove(); }

        if (missing) {
          var problem = el('span', 'problem');
          problem.textContent = 'This one is needed.';
          c.row.appendChild(problem);
          if (!firstBad) { firstBad = c.input; }
        }
      });

      if (firstBad) {
        saying.textContent = '';
        firstBad.focus();
        firstBad.scrollIntoView({ block: 'center' });
        return;
      }

      /*  Disabled while it goes, and said so. Raising an issue is a round trip to a service over
          the internet, and a button that looks unpressed after a press gets pressed again - which
          is how one fault becomes three reports. */
      send.disabled = true;
      saying.textContent = 'Sending...';

      post(JSON.stringify({ action: 'form', value: form.SubmitAction, fields: values }));
    });

    actions.appendChild(send);
    actions.appendChild(saying);
    box.appendChild(actions);

    host.appendChild(box);
  }

  // ---- chart ---------------------------------------------------------------

  var measurer = document.createElement('canvas').getContext('2d');

  function textWidth(text, font) {
    measurer.font = font || '12px Segoe UI, system-ui, sans-serif';
    return measurer.measureText(text).width;
  }

  function truncate(text, maxWidth) {
    if (textWidth(text) <= maxWidth) { return text; }
    var t = text;
    while (t.length > 1 && textWidth(t + '…') > maxWidth) { t = t.slice(0, -1); }
    return t + '…';
  }

  // Pick a round step first, then the axis top from it - dividing the max into four gives
  // ticks like 0/13/25/38, which is exactly what axis ticks are not supposed to look like.
  function niceStep(rough) {
    if (rough <= 0) { return 1; }
    var mag = Math.pow(10, Math.floor(Math.log(rough) / Math.LN10));
    var n = rough / mag;
    var step = n <= 1 ? 1 : n <= 2 ? 2 : n <= 2.5 ? 2.5 : n <= 5 ? 5 : 10;
    return step * mag;
  }

  // Right end rounded, baseline end square - the 4px only ever rides the data end of the bar.
  function barPath(x, y, w, h, round) {
    var r = round ? Math.min(4, w / 2, h / 2) : 0;
    if (r <= 0) { return 'M' + x + ',' + y + 'h' + w + 'v' + h + 'h' + (-w) + 'Z'; }

    return 'M' + x + ',' + y +
           'H' + (x + w - r) +
           'A' + r + ',' + r + ' 0 0 1 ' + (x + w) + ',' + (y + r) +
           'V' + (y + h - r) +
           'A' + r + ',' + r + ' 0 0 1 ' + (x + w - r) + ',' + (y + h) +
           'H' + x + 'Z';
  }

  function renderChart() {
    var host = document.getElementById('plot');
    clear(host);

    var cats = DATA.Categories || [];
    var series = DATA.Series || [];

    if (!cats.length || !series.length) {
      var empty = el('div', 'empty');
      empty.textContent = DATA.EmptyMessage || 'No data for this period.';
      host.appendChild(empty);
      return;
    }

    var BAR = 20, BAND = 34, GAP = 2, PAD_TOP = 6, AXIS = 46;
    var width = host.clientWidth || 900;

    var totals = cats.map(function (_, i) {
      return series.reduce(function (sum, s) { return sum + (s.Values[i] || 0); }, 0);
    });

    var gutter = 0;
    cats.forEach(function (c) { gutter = Math.max(gutter, textWidth(c)); });
    gutter = Math.min(Math.ceil(gutter) + 16, Math.max(90, Math.floor(width * 0.24)));

    var valueGutter = 52;
    var plotX = gutter;
    var plotW = Math.max(60, width - plotX - valueGutter);
    var height = PAD_TOP + cats.length * BAND + AXIS;

    var rawMax = Math.max.apply(null, totals.concat([1]));
    var step = niceStep(rawMax / 4);
    var max = Math.ceil(rawMax / step) * step;
    var ticks = Math.max(1, Math.round(max / step));
    var scale = function (v) { return plotW * (v / max); };

    var svg = svgEl('svg');
    svg.setAttribute('viewBox', '0 0 ' + width + ' ' + height);
    svg.setAttribute('height', height);
    svg.setAttribute('role', 'img');
    svg.setAttribute('aria-label', (DATA.Title || 'Chart') + ' - use the table below for exact values.');

    var forcedColors = window.matchMedia && window.matchMedia('(forced-colors: active)').matches;

    // The backup identity channel: 45 degrees and its 135 mirror, tone on tone, never on by default.
    if (forcedColors) {
      var defs = svgEl('defs');
      series.forEach(function (s, si) {
        var p = svgEl('pattern');
        p.setAttribute('id', 'tex' + si);
        p.setAttribute('width', '6');
        p.setAttribute('height', '6');
        p.setAttribute('patternUnits', 'userSpaceOnUse');
        p.setAttribute('patternTransform', 'rotate(' + (si % 2 === 0 ? 45 : 135) + ')');
        var line = svgEl('line');
        line.setAttribute('x1', '0'); line.setAttribute('y1', '0');
        line.setAttribute('x2', '0'); line.setAttribute('y2', '6');
        line.setAttribute('stroke', 'CanvasText');
        line.setAttribute('stroke-width', '3');
        p.appendChild(line);
        defs.appendChild(p);
      });
      svg.appendChild(defs);
    }

    var fillFor = function (si) {
      return forcedColors ? 'url(#tex' + si + ')' : THEME.series[si % THEME.series.length];
    };

    // Gridlines first, so they sit under the data. Hairline, solid, recessive.
    for (var t = 0; t <= ticks; t++) {
      var tv = max * (t / ticks);
      var tx = plotX + scale(tv);

      var gl = svgEl('line');
      gl.setAttribute('x1', tx); gl.setAttribute('x2', tx);
      gl.setAttribute('y1', PAD_TOP); gl.setAttribute('y2', height - AXIS);
      gl.setAttribute('stroke', t === 0 ? THEME.baseline : THEME.grid);
      gl.setAttribute('stroke-width', '1');
      svg.appendChild(gl);

      var tl = svgEl('text');
      tl.setAttribute('x', tx);
      tl.setAttribute('y', height - AXIS + 16);
      tl.setAttribute('text-anchor', t === 0 ? 'start' : 'middle');
      tl.setAttribute('fill', THEME.muted);
      tl.setAttribute('font-size', '11');
      tl.style.fontVariantNumeric = 'tabular-nums';
      // The tick's own value: steps can be fractions (0.5 up to a top of 2, 2.5 up to 10), and
      // rounding labelled the 0.5 gridline 1. nf keeps at most three decimals, so no float noise.
      tl.textContent = nf.format(tv);
      svg.appendChild(tl);
    }

    var axisLabel = svgEl('text');
    axisLabel.setAttribute('x', plotX + plotW / 2);
    axisLabel.setAttribute('y', height - AXIS + 36);
    axisLabel.setAttribute('text-anchor', 'middle');
    axisLabel.setAttribute('fill', THEME.muted);
    axisLabel.setAttribute('font-size', '11');
    axisLabel.textContent = DATA.ValueLabel || '';
    svg.appendChild(axisLabel);

    cats.forEach(function (cat, i) {
      var y = PAD_TOP + i * BAND + (BAND - BAR) / 2;

      var label = svgEl('text');
      label.setAttribute('x', gutter - 10);
      label.setAttribute('y', y + BAR / 2 + 4);
      label.setAttribute('text-anchor', 'end');
      label.setAttribute('fill', THEME.textSecondary);
      label.setAttribute('font-size', '12');
      label.textContent = truncate(cat, gutter - 12);
      svg.appendChild(label);

      var cursor = plotX;
      var lastPainted = -1;
      series.forEach(function (s, si) { if ((s.Values[i] || 0) > 0) { lastPainted = si; } });

      series.forEach(function (s, si) {
        var v = s.Values[i] || 0;
        if (v <= 0) { return; }

        var full = scale(v);
        // The 2px separator is taken out of the mark, so touching segments read apart on the
        // surface colour rather than through a stroke drawn around them.
        var w = Math.max(1, full - (si === lastPainted ? 0 : GAP));

        var seg = svgEl('path');
        seg.setAttribute('d', barPath(cursor, y, w, BAR, si === lastPainted));
        seg.setAttribute('fill', fillFor(si));
        seg.setAttribute('tabindex', '0');
        seg.setAttribute('role', 'listitem');
        seg.setAttribute('aria-label', cat + ', ' + s.Name + ', ' + nf.format(v));
        attachTip(seg, cat, s.Name, v, si);
        svg.appendChild(seg);

        cursor += full;
      });

      // Only the total is labelled - a number on every segment is chaos and goes unread.
      var total = svgEl('text');
      total.setAttribute('x', plotX + scale(totals[i]) + 8);
      total.setAttribute('y', y + BAR / 2 + 4);
      total.setAttribute('fill', THEME.textPrimary);
      total.setAttribute('font-size', '12');
      total.setAttribute('font-weight', '600');
      total.style.fontVariantNumeric = 'tabular-nums';
      total.textContent = nf.format(totals[i]);
      svg.appendChild(total);
    });

    host.appendChild(svg);
  }

  // ---- tooltip -------------------------------------------------------------

  var tip = document.getElementById('tip');

  function attachTip(node, category, seriesName, value, seriesIndex) {
    var show = function (ev) {
      clear(tip);

      var v = el('div', 'v');
      v.textContent = nf.format(value) + (DATA.ValueLabel ? ' ' + DATA.ValueLabel : '');
      tip.appendChild(v);

      var n = el('div', 'n');
      var key = el('i');
      key.style.background = THEME.series[seriesIndex % THEME.series.length];
      n.appendChild(key);
      n.appendChild(document.createTextNode(seriesName));
      tip.appendChild(n);

      var c = el('div', 'c');
      c.textContent = category;
      tip.appendChild(c);

      node.setAttribute('opacity', '0.82');
      tip.style.opacity = '1';
      place(ev);
    };

    var place = function (ev) {
      var box = node.getBoundingClientRect();
      var x = (ev && ev.clientX !== undefined) ? ev.clientX + 14 : box.right + 10;
      var y = (ev && ev.clientY !== undefined) ? ev.clientY + 16 : box.top;
      var w = tip.offsetWidth, h = tip.offsetHeight;

      tip.style.left = Math.max(4, Math.min(x, window.innerWidth - w - 8)) + 'px';
      tip.style.top = Math.max(4, Math.min(y, window.innerHeight - h - 8)) + 'px';
    };

    var hide = function () {
      node.setAttribute('opacity', '1');
      tip.style.opacity = '0';
    };

    node.addEventListener('pointerenter', show);
    node.addEventListener('pointermove', place);
    node.addEventListener('pointerleave', hide);
    node.addEventListener('focus', show);
    node.addEventListener('blur', hide);
  }

  // ---- legend and table ----------------------------------------------------

  function renderLegend() {
    var host = document.getElementById('legend');
    clear(host);

    var series = DATA.Series || [];
    // One series needs no legend - the heading already says what is plotted.
    if (series.length < 2) { return; }

    series.forEach(function (s, si) {
      var item = el('span');
      var swatch = el('i');
      swatch.style.background = THEME.series[si % THEME.series.length];
      item.appendChild(swatch);
      item.appendChild(document.createTextNode(s.Name));
      host.appendChild(item);
    });
  }

  function renderTable() {
    var host = document.getElementById('tableHost');
    var toggle = document.getElementById('tableToggle');
    clear(host);

    var cats = DATA.Categories || [];
    var series = DATA.Series || [];

    toggle.hidden = !cats.length;
    toggle.textContent = SHOW_TABLE ? 'Hide table' : 'Show table';
    toggle.setAttribute('aria-expanded', SHOW_TABLE ? 'true' : 'false');

    if (!SHOW_TABLE || !cats.length) { return; }

    var table = el('table');
    var caption = el('caption');
    caption.textContent = (DATA.Title || '') + ' - every plotted value.';
    table.appendChild(caption);

    var thead = el('thead');
    var hrow = el('tr');
    ['Work centre'].concat(series.map(function (s) { return s.Name; })).concat(['Total']).forEach(function (h) {
      var th = el('th');
      th.setAttribute('scope', 'col');
      th.textContent = h;
      hrow.appendChild(th);
    });
    thead.appendChild(hrow);
    table.appendChild(thead);

    var tbody = el('tbody');
    cats.forEach(function (cat, i) {
      var tr = el('tr');
      var th = el('th');
      th.setAttribute('scope', 'row');
      th.textContent = cat;
      tr.appendChild(th);

      var total = 0;
      series.forEach(function (s) {
        var v = s.Values[i] || 0;
        total += v;
        var td = el('td');
        td.textContent = nf.format(v);
        tr.appendChild(td);
      });

      var totalCell = el('td');
      totalCell.textContent = nf.format(total);
      tr.appendChild(totalCell);
      tbody.appendChild(tr);
    });
    table.appendChild(tbody);

    host.appendChild(table);
  }

  // ---- top level -----------------------------------------------------------

  function render() {
    if (!DATA || !THEME) { return; }

    document.getElementById('title').textContent = DATA.Title || '';
    document.getElementById('subtitle').textContent = DATA.Subtitle || '';

    var stamp = document.getElementById('stamp');
    var at = DATA.GeneratedAt ? new Date(DATA.GeneratedAt) : null;
    stamp.textContent = at && !isNaN(at.getTime())
      ? 'Updated ' + at.toLocaleTimeString([], { hour: '2-digit', minute: '2-digit', second: '2-digit' })
      : '';

    document.getElementById('chartTitle').textContent = DATA.ChartTitle || '';
    document.getElementById('chartHint').textContent = DATA.ChartNote || '';

    /*  A drill-down is a listing: no period to filter by and nothing to plot. Both are hidden
        rather than left empty, because a range row that changes nothing and a chart explaining its
        own emptiness both read as the page having failed. */
    var listing = !!DATA.TilesOnly;
    document.getElementById('filters').style.display = listing ? 'none' : '';
    document.getElementById('chartCard').style.display = listing ? 'none' : '';

    renderBack();
    renderTabs();
    renderSearch();
    renderCorner();
    renderTiles();
    renderListing();
    renderForm();

    if (!listing) {
      renderLegend();
      renderChart();
      renderTable();
    }

    renderFilters();
  }

  /*  The cog's eleven teeth, from the landing page's own numbers: COUNT 11, RADIUS 42, SIZE 22,
      and the chevron profile it extrudes. Built once - it never changes - and spun by CSS. */
  (function buildCog() {
    var g = document.getElementById('cogteeth');
    if (!g) { return; }

    var COUNT = 11, RADIUS = 42, SIZE = 22, WIDTH = 0.68;
    var PROFILE = [[-0.50,-0.50],[-0.15,-0.50],[0.50,0.00],[-0.15,0.50],[-0.50,0.50],[-0.08,0.00]];
    var TANG = WIDTH * (2 * Math.PI * RADIUS / COUNT);

    var points = PROFILE.map(function (p) {
      return (p[0] * TANG).toFixed(2) + ',' + (p[1] * SIZE).toFixed(2);
    }).join(' ');

    for (var i = 0; i < COUNT; i++) {
      var a = 360 * i / COUNT;
      var tooth = svgEl('polygon');
      tooth.setAttribute('points', points);
      // Through the CSS variable rather than THEME.accent, so the cog follows a theme change.
      tooth.setAttribute('fill', 'var(--accent)');

      /*  Out to the ring, then turned a further -90 so the chevron lies ALONG it.

          The three.js version does this as mesh.rotation.z = a - PI/2, and leaving the -90 off
          is what made the first attempt look like a star: every chevron pointed outward from the
          centre instead of chasing the one in front of it. The shape's x is its tangential width
          and its y is its radial height, which only holds once it has been turned. */
      tooth.setAttribute('transform',
        'rotate(' + a.toFixed(3) + ') translate(' + RADIUS + ',0) rotate(-90)');

      g.appendChild(tooth);
    }
  })();

  function setLoading(on) {
    document.body.classList.toggle('loading', !!on);
  }

  document.getElementById('tableToggle').addEventListener('click', function () {
    SHOW_TABLE = !SHOW_TABLE;
    renderTable();
  });

  // Re-lay the chart on resize; nothing else depends on width.
  var pending = null;
  window.addEventListener('resize', function () {
    clearTimeout(pending);
    pending = setTimeout(function () { if (DATA && THEME) { renderChart(); } }, 90);
  });

  window.__dhSetData = function (data) { DATA = data; setLoading(false); render(); };
  window.__dhApplyTheme = applyTheme;
  window.__dhSetLoading = setLoading;
  window.__dhSetRange = function (range) { RANGE = range; renderFilters(); };

  applyTheme(THEME);
  post('ready');
})();
</script>
</body>
</html>
";
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            StringEscapeHandling = StringEscapeHandling.EscapeHtml,
            Converters = { new StringEnumConverter() }
        };

        /// <summary>The whole document, with the initial theme and model inlined.</summary>
        public static string Render(DashboardModel model)
            => Template
                .Replace("/*__THEME__*/null", Serialize(BuildTheme()))
                .Replace("/*__DATA__*/null", Serialize(model));

        /// <summary>
        /// The call is guarded with &amp;&amp;, so running it before the page script has installed
        /// __dhSetData does nothing instead of throwing. The hook replaces DATA, clears the loading
        /// class and calls render. render clears and rebuilds each host from the model, so anything
        /// the page holds only in its DOM is lost on a data update: typed search text, unsent form
        /// answers, the open lookup panel. The file buttons send the form's answers with their
        /// message for this reason. The table's shown or hidden state survives, because it lives in
        /// SHOW_TABLE.
        /// </summary>
        public static string BuildDataScript(DashboardModel model)
            => "window.__dhSetData && window.__dhSetData(" + Serialize(model) + ");";

        /// <summary>
        /// BuildTheme is called each time, so this script carries whatever ModernTheme reports at
        /// the moment of the call. applyTheme sets every CSS variable again and then calls render.
        /// The full redraw is needed because the chart, legend, tooltip and status rails take
        /// colours from THEME directly rather than from CSS variables. The loader cog's teeth use
        /// var(--accent), so they follow the new theme without being rebuilt.
        /// </summary>
        public static string BuildThemeScript()
            => "window.__dhApplyTheme && window.__dhApplyTheme(" + Serialize(BuildTheme()) + ");";

        /// <summary>
        /// The hook toggles the loading class on body. In the template's CSS that class dims the
        /// tiles and the chart card to .35 opacity and shows the fixed cog overlay, which has
        /// pointer-events off. Apart from a data script, which clears the class itself, passing
        /// false here is the only way to leave that state. Every page control that posts a request
        /// enters it first, and the page never clears it on its own.
        /// </summary>
        public static string BuildLoadingScript(bool loading)
            => "window.__dhSetLoading && window.__dhSetLoading(" + (loading ? "true" : "false") + ");";

        /// <summary>
        /// The output is a JSON value placed directly as a JavaScript expression, either in place
        /// of a placeholder or as a hook argument. That works because a JSON object is also a valid
        /// script literal. Any change to JsonSettings changes both the inlined page and every
        /// update script at once.
        /// </summary>
        private static string Serialize(object value)
            => JsonConvert.SerializeObject(value, JsonSettings);

        /// <summary>
        /// The page's colours, read from the shell's ModernTheme so the page matches the screens
        /// around it, plus the notice, series and status colours, which are fixed by role.
        /// </summary>
        private static object BuildTheme()
        {
            // Read once so that the shell colours and the role colours chosen by dark below all
            // come from the same mode. The same flag also goes to the page as theme.dark, which
            // sets color-scheme for the page's own form controls and scrollbars.
            bool dark = ModernTheme.ShellDarkMode;

            // The property names are the ones applyTheme and the chart read, such as textPrimary,
            // menuHighlight, baseline and series. Newtonsoft writes anonymous property names as
            // they are, so renaming one here silently drops that colour on the page. The status
            // keys are lower case because statusColour lowers the first letter of a status name,
            // so 'Critical' looks up status.critical. Several roles share one shell colour:
            // textSecondary and muted, and also grid, border and baseline. baseline is used only
            // for the chart's zero gridline.
            return new
            {
                dark,
                surface = Css(ModernTheme.ShellSurface),
                textPrimary = Css(ModernTheme.ShellHeadingText),
                textSecondary = Css(ModernTheme.ShellLabelText),
                muted = Css(ModernTheme.ShellLabelText),
                grid = Css(ModernTheme.ShellFieldEdge),
                border = Css(ModernTheme.ShellFieldEdge),
                baseline = Css(ModernTheme.ShellFieldEdge),
                accent = Css(ModernTheme.ShellAccent),
                menuHighlight = Css(ModernTheme.ShellMenuHighlight),
                // The "something happened" signal - amber, not a status colour, fixed by role
                // rather than read from ModernTheme.
                notice = dark ? "#e0a020" : "#d99000",
                noticeEdge = dark ? "rgba(224,160,32,0.45)" : "rgba(217,144,0,0.35)",
                noticeWash = dark ? "rgba(224,160,32,0.10)" : "rgba(217,144,0,0.07)",
                series = dark ? SeriesDark : SeriesLight,
                status = new
                {
                    good = "#0ca30c",
                    warning = "#fab219",
                    serious = "#ec835a",
                    critical = "#d03b3b"
                }
            };
        }

        /// <summary>CSS colour string out of a WinForms Color, keeping its alpha.</summary>
        private static string Css(Color colour)
        {
            /*  The alpha is written with the invariant culture: under a culture with a decimal
                comma, the comma would read as the start of the next rgba() argument. */
            if (colour.A == 255)
            {
                // An opaque colour becomes #RRGGBB, with two upper-case hex digits per channel.
                // For example, R 42, G 120, B 214 gives "#2A78D6", because 42 is 0x2A, 120 is 0x78
                // and 214 is 0xD6. Alpha is dropped here because 255 means fully opaque.
                return "#" + colour.R.ToString("X2")
                         + colour.G.ToString("X2")
                         + colour.B.ToString("X2");
            }

            // Any other alpha becomes a fraction of 255, rounded to three places. For example, A
            // 128 gives 128 / 255 = 0.50196, which rounds to 0.502, so the result is
            // "rgba(r,g,b,0.502)". A 0 gives 0, which is fully transparent. The three channels are
            // whole bytes, so joining them with commas needs no culture handling.
            return "rgba(" + colour.R + "," + colour.G + "," + colour.B + ","
                   + Math.Round(colour.A / 255.0, 3).ToString(CultureInfo.InvariantCulture) + ")";
        }
    }
}
