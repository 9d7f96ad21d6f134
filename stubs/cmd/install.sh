# Sourced by setup.sh ($root): puts the cmd stand-in on the PATH that start.sh and test.sh hand on.
export PATH="$root/stubs/cmd:$PATH"
