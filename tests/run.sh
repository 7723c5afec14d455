#!/bin/sh
# Builds everything and runs the tests under a virtual display, each run in its own scratch folder
# (Mono's registry files, HOME for ~/.config and the file dialogs, TMPDIR).
set -e
cd "$(dirname "$0")/.."
dotnet build ScientificComputing.sln
scratch=$(mktemp -d)
mkdir -p "$scratch/registry" "$scratch/tmp"
env DOTNET_CLI_HOME="$HOME" MONO_REGISTRY_PATH="$scratch/registry" HOME="$scratch" TMPDIR="$scratch/tmp" \
    MONO_IOMAP=all LANG=C.UTF-8 \
    xvfb-run -a dotnet test ScientificComputing.sln --no-build "$@"
