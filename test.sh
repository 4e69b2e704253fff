#!/usr/bin/env bash
# Builds every part and runs every test (the window's tests need an X display: Xvfb here).
set -e
cd "$(dirname "$0")"
export NUGET_CERT_REVOCATION_MODE=offline MONO_IOMAP=all
dotnet build -nologo -v q brateLix.sln
xvfb-run -a dotnet test --no-build brateLix.sln
