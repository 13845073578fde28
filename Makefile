# `make` builds the program, the stand-ins and the tests; `make test` also runs the tests.
LIB := $(CURDIR)/stubs/lib
export LD_LIBRARY_PATH := $(LIB):$(LD_LIBRARY_PATH)
export PATH := $(CURDIR)/stubs/bin:$(LIB):$(PATH)
export MONO_IOMAP := all

all: $(LIB)/libiphlpapi.so $(LIB)/libuser32.so
	dotnet build -c Release -o $(LIB) stubs/route/route.csproj
	chmod +x $(LIB)/route.exe
	dotnet build -c Release tests/IPConfig.Tests/IPConfig.Tests.csproj

$(LIB)/libiphlpapi.so: stubs/iphlpapi/iphlpapi.c
$(LIB)/libuser32.so: stubs/user32/user32.c
$(LIB)/%.so:
	mkdir -p $(LIB)
	gcc -shared -fPIC -pthread -Wall -O2 -o $@ $<

test: all
	dotnet test -c Release --no-build tests/IPConfig.Tests/IPConfig.Tests.csproj

.PHONY: all test
