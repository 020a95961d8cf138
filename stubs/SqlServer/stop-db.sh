#!/bin/bash
# Stands in for SQL Server: stops and removes the PostgreSQL cluster that start-db.sh started.
exec bash "$(dirname "${BASH_SOURCE[0]}")/start-db.sh" stop
