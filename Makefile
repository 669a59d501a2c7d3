# make test: builds the library, the stand-in, the example and the tests, and runs the tests under Mono.
# make run FILES="a.mp3 b.mp3": runs the example against the stand-in.
STUB = stubs/bin/libole32.so
export LD_LIBRARY_PATH := $(CURDIR)/stubs/bin

.PHONY: build test run

$(STUB): stubs/player.c
	mkdir -p stubs/bin
	gcc -shared -fPIC -Wall -o $@ $<

build: $(STUB)
	dotnet build example

run: build
	mono example/bin/Debug/net48/Example.exe $(FILES)

test: build
	rm -f tests/bin/player.log
	PLAYER_LOG=$(CURDIR)/tests/bin/player.log dotnet test tests
