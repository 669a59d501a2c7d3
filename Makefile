.PHONY: build test

build:
	dotnet build src

test: build
