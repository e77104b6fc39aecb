#!/usr/bin/env bash
# Stand-in for the Windows font registry that VintaEngine.GetFontFile reads: fills Mono's
# HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts ("Family Style (TrueType)" = file name)
# and the Fonts special folder (~/.fonts) from the machine's TrueType fonts. Arial, Times New
# Roman and Courier New are mapped to their metric-compatible Liberation fonts.
set -eu
fonts_dir="$HOME/.fonts"
key_dir="${MONO_REGISTRY_ROOT:-/etc/mono/registry}/LocalMachine/software/microsoft/windows nt/currentversion/fonts"
mkdir -p "$fonts_dir" "$key_dir"
values="$key_dir/values.xml"
tmp="$values.tmp"
escape() { sed -e 's/&/\&amp;/g' -e 's/</\&lt;/g' -e 's/>/\&gt;/g' -e 's/"/\&quot;/g'; }
entry() { # family style file
  local name="$1"
  case "$2" in
    Regular|Book|Roman|Normal) ;;
    Bold) name="$name Bold" ;;
    Italic|Oblique) name="$name Italic" ;;
    "Bold Italic"|"Bold Oblique") name="$name Bold Italic" ;;
    *) name="$name $2" ;;
  esac
  printf '<value name="%s (TrueType)"\ntype="string">%s</value>\n' "$(printf '%s' "$name" | escape)" "$(printf '%s' "$3" | escape)"
}
{
  echo "<values>"
  find /usr/share/fonts -name '*.ttf' | sort | while IFS= read -r f; do
    file=$(basename "$f")
    ln -sf "$f" "$fonts_dir/$file"
    fc-query --format '%{family[0]}|%{style[0]}\n' "$f" 2>/dev/null | head -1 | while IFS='|' read -r family style; do
      [ -n "$family" ] || continue
      entry "$family" "$style" "$file"
      case "$family" in
        "Liberation Sans") entry "Arial" "$style" "$file" ;;
        "Liberation Serif") entry "Times New Roman" "$style" "$file" ;;
        "Liberation Mono") entry "Courier New" "$style" "$file" ;;
      esac
    done
  done
  echo "</values>"
} > "$tmp"
mv "$tmp" "$values"
